using UnityEngine;
using System.Collections;

/// <summary>
/// About pop-up showing the title and two information lines. A CloseBtn or background tap closes
/// it and gives the main menu its touch back.
/// </summary>
public class InfoCreditPopUpScript : MonoBehaviour 
{
	public TextMesh _Title;
	public TextMesh _InfoLine1;
	public TextMesh _InfoLine2;
	
	GameObject _HittedObj;
	GameObject _MainMenuScreen;
	
	Vector3 mv3_OriginalScale;
	bool mbanimationEnable = false;
	
	void Start () 
	{
		_MainMenuScreen = GameObject.Find("MainMenu");
		
		SetLanguageText();
		StartCoroutine(ScaleAnimation());
	}
	IEnumerator ScaleAnimation()
	{
		float speed = 2f * Time.deltaTime;
		Vector3 originalScale = gameObject.transform.localScale * PlayerPrefs.GetFloat("ScaleFacter");
		gameObject.transform.localScale = new Vector3(0.1f,0.1f,1f);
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
			// Only these names start a tap. The background gets no press shrink.
			if(Physics.Raycast(ray, out hit,Mathf.Infinity) && 
				(hit.collider.gameObject.name == "CloseBtn" || hit.collider.gameObject.name == "OrderTransparentBg"))
			{
				_HittedObj = hit.collider.gameObject;
				mv3_OriginalScale = _HittedObj.transform.localScale;
				mbanimationEnable = true;
				if(_HittedObj.name != "OrderTransparentBg")
				{
					_HittedObj.transform.localScale = mv3_OriginalScale * 0.9f;
				}
			}
		}
		// Moving onto a differently named collider cancels the tap, and returning re-arms it.
		if(Input.GetMouseButton(0))
		{
			if(Physics.Raycast(ray, out hit,Mathf.Infinity))
			{
				mbanimationEnable = !(_HittedObj != null && _HittedObj.name != hit.collider.gameObject.name);
			}
		}else if(Input.GetMouseButtonUp(0) && _HittedObj != null)
		{
			if(_HittedObj.name != "OrderTransparentBg")
			{
				_HittedObj.transform.localScale = mv3_OriginalScale;
			}
			if(mbanimationEnable)
			{
				if(_HittedObj.name != "OrderTransparentBg")
					SoundManagerCs.Instance.PlayButtonSound((int)_enButtonSoundType._1337_play_btn_tapA);
				
				mbanimationEnable = false;
				StartCoroutine(OnButtonClick(_HittedObj.name));
			}
		}
	}
	IEnumerator OnButtonClick(string btnName)
	{
		// The 0.2 s delay lets the button feedback play. Background taps close immediately.
		float delay = 0.2f;
		if(btnName == "OrderTransparentBg")
			delay = 0.0f;
		
		yield return new WaitForSeconds(delay);
		if(_MainMenuScreen)
		{
			_MainMenuScreen.GetComponent<MainMenuScript>().SetTouchActive();
		}
		Destroy(this.gameObject);
	}
	void SetLanguageText()
	{
		_Title.text = GameString.Instance.GetString("Informations.Title").Replace("NEWLINE","\n");
		_InfoLine1.text = GameString.Instance.GetString("Informations.InfoLine1").Replace("NEWLINE","\n");
		_InfoLine2.text = GameString.Instance.GetString("Informations.InfoLine2").Replace("NEWLINE","\n");
	}
}
