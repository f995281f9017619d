using UnityEngine;

/// <summary>
/// A GUITexture button. A tap calls OnSelectedEvent of the nearest GUIItemsManager above it.
/// </summary>
public class GUIItem : MonoBehaviour
{
	void OnMouseUpAsButton()
	{
		for(Transform t = transform; t != null; t = t.parent)
		{
			GUIItemsManager manager = t.GetComponent<GUIItemsManager>();
			if(manager != null)
			{
				manager.OnSelectedEvent(this);
				return;
			}
		}
	}
}
