/*
 * Shows a coin-purchase pop-up that grows in from a small scale and turns a completed tap on one
 * of three named colliders into an action. A press records the hit object and shrinks it. Holding
 * checks that the ray still hits an object of the same name. Release restores the scale and starts
 * a delayed click coroutine. That coroutine may send an in-app request chosen by the object's tag,
 * notifies the other screens that exist, and then destroys the pop-up.
 */
using UnityEngine;
using System.Collections;

public class CoinPurchasePopUpScript : MonoBehaviour 
{
	public TextMesh Heading;
	GameObject _HittedObj;
	GameObject _MainMenuScreen;
	GameObject _GamePlayScreen;
	GameObject _OrderScreen;
	
	Vector3 mv3_OriginalScale;
	/// <summary>
	/// True while a release should count as a click. It is cleared when the held ray lands on an
	/// object with a different name and set again when the ray returns.
	/// </summary>
	bool mbanimationEnable = false;
	
	/// <summary>
	/// Tag of the released object, copied before the click coroutine starts so the purchase choice
	/// is still known after the delay.
	/// </summary>
	string m_sTag;
	void Start () 
	{
		_MainMenuScreen = GameObject.Find("MainMenu");
		_GamePlayScreen = GameObject.Find("GamePlayScreen");
		_OrderScreen = GameObject.Find("OrderScreen");
		
		SetLanguageText();
		StartCoroutine(ScaleAnimation());
	}
	IEnumerator ScaleAnimation()
	{
		float speed = 2f * Time.deltaTime;
		Vector3 originalScale = gameObject.transform.localScale * PlayerPrefs.GetFloat("ScaleFacter");
		gameObject.transform.localScale = new Vector3(0.1f,0.1f,1f);
		// The step is fixed from the first frame's delta time, so growth is the same amount each
		// frame. The loop exits once x passes the target by one step, and then the target is set
		// exactly. For example, a target of 1 with a step of 0.04 starts at 0.1 and takes 24
		// frames to reach 1.06, then snaps back to 1.
		while(gameObject.transform.localScale.x - originalScale.x < speed)
		{
			Vector3 originalScale2 = gameObject.transform.localScale;
			gameObject.transform.localScale = new Vector3(originalScale2.x + speed,originalScale2.y + speed,1f);
			yield return null;
		}
		gameObject.transform.localScale = originalScale;
	}
	
	void Update () 
	{
		HandleTouch();
	}
	void HandleTouch()
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if(Input.GetMouseButtonDown(0))
		{
			if(Physics.Raycast(ray, out hit,Mathf.Infinity) && hit.collider.gameObject)
			{
					print("hit.collider.gameObject.name"+ hit.collider.gameObject.name);
				if(hit.collider.gameObject.name == "CoinBase" ||
					hit.collider.gameObject.name == "CloseBtn" ||
					hit.collider.gameObject.name == "OrderTransparentBg")
				{
					_HittedObj = hit.collider.gameObject;
					mv3_OriginalScale = _HittedObj.transform.localScale;
					mbanimationEnable = true;
					
					if(hit.collider.gameObject.name != "OrderTransparentBg")
					{
						_HittedObj.transform.localScale = mv3_OriginalScale * 0.9f;
					}
				}
			}
		}
		// This also runs on the frame of the press, because GetMouseButton is true then too. A ray
		// that hits nothing leaves the flag as it was.
		if(Input.GetMouseButton(0))
		{
			if(Physics.Raycast(ray, out hit,Mathf.Infinity))
			{
				GameObject hitObj = hit.collider.gameObject;
				if(_HittedObj != null && hitObj != null && _HittedObj.name != hitObj.name)
				{
					mbanimationEnable = false;
				}else
				{
					mbanimationEnable = true;
				}
			}
		}else if(Input.GetMouseButtonUp(0))
		{
			if(_HittedObj != null)
			{
				print("mouse released");
				if(_HittedObj.name == "CloseBtn" ||
				   	_HittedObj.name == "CoinBase"||
					_HittedObj.name == "OrderTransparentBg")
				{	
					if(_HittedObj.name != "OrderTransparentBg")
					{
						_HittedObj.transform.localScale = mv3_OriginalScale;
					}
				}
				
				if(mbanimationEnable)
				{
					if(_HittedObj.name != "OrderTransparentBg")
						SoundManagerCs.Instance.PlayButtonSound((int)_enButtonSoundType._1337_play_btn_tapA);
					
					mbanimationEnable = false;
					// The background tap is the only silent one and it closes at once; the other
					// two buttons play the tap sound and close after 0.2 seconds.
					m_sTag = _HittedObj.tag;
					StartCoroutine(OnButtonClick(_HittedObj.name));
				}
			}
		}
	}
	IEnumerator OnButtonClick(string btnName)
	{
		float delay = 0.2f;
		int coin = 0;
		
		if(btnName == "OrderTransparentBg")
			delay = 0.0f;
		
		yield return new WaitForSeconds(delay);
		// Tags 1 to 3 send a consumable request carrying the same string. Any other tag, and the
		// close button, send nothing.
		if(btnName == "CoinBase")
		{
			if(m_sTag == "1")
			{
				Debug.Log("1");
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"1",null);
			}
			else 
			if(m_sTag == "2")
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"2",null);
			}else if(m_sTag == "3")
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"3",null);
			}
		}else if(btnName == "CloseBtn")
		{
			
		}
		// Only one of the first two screens is notified, and the main menu takes precedence. For
		// the gameplay screen, an existing ScrollerPopUp child is also told the refill finished,
		// with an empty string and false. The order screen is handled on its own.
		if(_MainMenuScreen)
		{
			_MainMenuScreen.GetComponent<MainMenuScript>().SetTouchActive();
		}else if(_GamePlayScreen)
		{
			_GamePlayScreen.GetComponent<GamePlayManagerScript>().SetTouchActive();
			if(_GamePlayScreen.transform.FindChild("ScrollerPopUp"))
				_GamePlayScreen.transform.FindChild("ScrollerPopUp").GetComponent<ScrollerPopUpManagerScript>().OnReffilSucceeded(string.Empty,false);
		}
		if(_OrderScreen)
		{
			_OrderScreen.GetComponent<OrderManagerScript>().SetCoinPurchaseCallEnable();
		}
		Destroy(this.gameObject);
	}
	void SetLanguageText()
	{
		string str = GameString.Instance.GetString("CoinPurchase.Title");
		str = str.Replace("NEWLINE","\n");
		Heading.text = str;
	}
	
}
