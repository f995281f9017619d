using UnityEngine;

/// <summary>
/// Base of a screen built from GUITexture buttons. Each GUIItem below it reports its taps here. It
/// has no Update of its own, so a derived screen keeps its own.
/// </summary>
public class GUIItemsManager : MonoBehaviour
{
	public virtual void OnSelectedEvent(GUIItem item)
	{
	}
}
