/*
 * Shows the coin count in a text mesh and runs the order screen's tutorial step: a localized
 * instruction with a left-pointing arrow at the play button, whose completion callback is passed
 * on to the order manager's TutorialCallBack.
 */
using UnityEngine;

public class OrderInfoScript : MonoBehaviour {

	
	public GameObject _Coin;
	public GameObject _PlayBtn;
	
	GameObject			_OrderManger;
	
	public static OrderInfoScript OrderInfoScriptIns;
	
	
	// Use this for initialization
	void Start () {
		OrderInfoScriptIns = this;
		_OrderManger =	GameObject.Find("OrderScreen");
	}
	
	
	void OnEnable(){
	}
	
	#region TUTORIAL_CALLING
	public void CallTutorial(){
		
		string tMsg =GameString.Instance.GetString("Tutorial.Msg3");
		// The localized text marks its line breaks with the token NEWLINE.
		tMsg = tMsg.Replace("NEWLINE","\n");
		
		HelpManager.sharedManager.showInstructionWithArrow(tMsg, instructionDirection.Left, _PlayBtn,null, HelpCallBack);
	}
	
	public void HelpCallBack(){
		_OrderManger.GetComponent<OrderManagerScript>().TutorialCallBack();
	}
	#endregion
	// Update is called once per frame
	void Update () {
	
	}
	
	public void SetValuesForCoinStar(int coin){
		_Coin.GetComponent<TextMesh>().text =coin.ToString();
	}
}
