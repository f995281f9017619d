using UnityEngine;
using System.Collections;

public class LoadingScript : MonoBehaviour {
	AsyncOperation asy;
	// Use this for initialization
	IEnumerator Start() 
	{
		// Start runs as a coroutine, so yielding the operation suspends it until GameScene has
		// finished loading.
		asy = Application.LoadLevelAsync("GameScene");
		yield return asy;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
