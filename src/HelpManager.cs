using UnityEngine;

/// <summary>
/// Tutorial hint. It shows a text on a screen-wide overlay in front of the screen, puts an arrow
/// beside the target and brings the target and a second object in front of the overlay. A tap on
/// the overlay hides it and calls the callback once. Created on first use and kept across level
/// loads.
/// </summary>
public class HelpManager : MonoBehaviour
{
	public delegate void HelpManagerCallBack();
	
	/// <summary>
	/// The overlay's z. Objects brought forward sit half a unit nearer the camera.
	/// </summary>
	const float OVERLAY_Z = -4f;
	
	static HelpManager mInstance = null;
	
	TextMesh m_Text;
	GameObject m_Arrow;
	HelpManagerCallBack m_CallBack;
	GameObject[] m_FrontObjects = new GameObject[2];
	float[] m_OriginalZ = new float[2];
	
	public static HelpManager sharedManager
	{
		get
		{
			if(mInstance == null)
			{
				// The overlay itself takes the tap, so the manager sits on it.
				GameObject overlay = GameObject.CreatePrimitive(PrimitiveType.Quad);
				overlay.name = "HelpOverlay";
				DontDestroyOnLoad(overlay);
				
				GameObject text = new GameObject("HelpText");
				text.AddComponent<MeshRenderer>();
				text.transform.parent = overlay.transform;
				text.transform.localPosition = new Vector3(0f, 0.2f, -0.1f);
				
				GameObject arrow = new GameObject("HelpArrow");
				arrow.AddComponent<MeshRenderer>();
				arrow.transform.parent = overlay.transform;
				
				overlay.SetActive(false);
				mInstance = overlay.AddComponent<HelpManager>();
				mInstance.m_Text = text.AddComponent<TextMesh>();
				mInstance.m_Arrow = arrow;
			}
			return mInstance;
		}
	}
	
	/// <summary>
	/// A null target shows no arrow. A new call replaces a hint that is showing.
	/// </summary>
	public void showInstructionWithArrow(string text, instructionDirection direction, GameObject target, GameObject secondObj, HelpManagerCallBack callBack)
	{
		RestoreFrontObjects();
		m_CallBack = callBack;
		
		Camera cam = Camera.main;
		float height = cam.orthographicSize * 2f;
		Vector3 camPos = cam.transform.position;
		transform.localScale = new Vector3(height * cam.aspect, height, 1f);
		transform.position = new Vector3(camPos.x, camPos.y, OVERLAY_Z);
		m_Text.text = text;
		gameObject.SetActive(true);
		
		m_Arrow.SetActive(target != null);
		if(target != null)
		{
			// Left puts the arrow on the target's left, Right on its right.
			float side = (direction == instructionDirection.Left) ? -1.5f : 1.5f;
			Vector3 pos = target.transform.position;
			m_Arrow.transform.position = new Vector3(pos.x + side, pos.y, OVERLAY_Z - 0.5f);
		}
		BringToFront(0, target);
		BringToFront(1, secondObj);
	}
	
	void BringToFront(int index, GameObject obj)
	{
		m_FrontObjects[index] = obj;
		if(obj != null)
		{
			m_OriginalZ[index] = obj.transform.localPosition.z;
			Vector3 pos = obj.transform.position;
			obj.transform.position = new Vector3(pos.x, pos.y, OVERLAY_Z - 0.5f);
		}
	}
	
	void RestoreFrontObjects()
	{
		for(int i = 0; i < m_FrontObjects.Length; i++)
		{
			if(m_FrontObjects[i] != null)
			{
				Vector3 pos = m_FrontObjects[i].transform.localPosition;
				m_FrontObjects[i].transform.localPosition = new Vector3(pos.x, pos.y, m_OriginalZ[i]);
			}
			m_FrontObjects[i] = null;
		}
	}
	
	/// <summary>
	/// The callback is cleared before it runs, so it is called once even if it shows a new hint.
	/// </summary>
	void OnMouseUpAsButton()
	{
		HelpManagerCallBack callBack = m_CallBack;
		m_CallBack = null;
		RestoreFrontObjects();
		gameObject.SetActive(false);
		if(callBack != null)
		{
			callBack();
		}
	}
}
