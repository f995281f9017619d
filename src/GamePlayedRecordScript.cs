/*
 * Shows a pop-up of today's coin, star and order totals and the player's level progress, all read
 * from PlayerPrefs, after growing it in from a small scale. On start it resets the daily totals
 * when the stored date is behind today, fills the texts, and moves a bar mask by the star
 * fraction. Input follows a press, hold and release pattern over two named colliders. A completed
 * tap re-enables touch on the main menu or the gameplay screen and then destroys the pop-up.
 */
using UnityEngine;
using System.Collections;

public class GamePlayedRecordScript : MonoBehaviour 
{
	public GameObject _BarMask;
	public TextMesh _CoinEarnedText;
	public TextMesh _StarEarnedText;
	public TextMesh _OrderServedText;
	public TextMesh _CurrentStarText;
	public TextMesh _LevelText;
	public TextMesh _MsgTextCoin;
	public TextMesh _MsgTextStar;
	public TextMesh _MsgTextOrder;
	public TextMesh _MsgTextReward;
	
	/// <summary>
	/// Stars needed for the next level, set in SetLevelDetails as the level times 50.
	/// </summary>
	int m_iReqStarToLevelUp;
	GameObject _HittedObj;
	GameObject _MainMenuScreen;
	GameObject _GamePlayScreen;
	
	Vector3 mv3_OriginalScale;
	bool mbanimationEnable = false;
	
	void Start () 
	{
		_MainMenuScreen = GameObject.Find("MainMenu");
		_GamePlayScreen = GameObject.Find("GamePlayScreen");
		
		SetLanguageText();
		StartCoroutine(ScaleAnimation());
		// The counters reset when any of day, month or year is greater than the stored value. For
		// example, with 31 January stored and today 1 February, day 1 is not greater than 31 but
		// month 2 is greater than 1, so they reset. Missing keys read as 0, so the first run also
		// resets.
		if(System.DateTime.Now.Day > PlayerPrefs.GetInt("Day") ||
		   System.DateTime.Now.Month > PlayerPrefs.GetInt("Month") ||
		   System.DateTime.Now.Year > PlayerPrefs.GetInt("Year"))
		{
			PlayerPrefs.SetInt("Day",System.DateTime.Now.Day);
			PlayerPrefs.SetInt("Month",System.DateTime.Now.Month);
			PlayerPrefs.SetInt("Year",System.DateTime.Now.Year);
			
			PlayerPrefs.SetInt("DayCoinEarned",0);
			PlayerPrefs.SetInt("DayStarEarned",0);
			PlayerPrefs.SetInt("DayOrderServed",0);
		}
		
		// The totals are read after the possible reset, so the first view on a new day shows
		// zeros.
		_CoinEarnedText.text = PlayerPrefs.GetInt("DayCoinEarned").ToString();
		_StarEarnedText.text = PlayerPrefs.GetInt("DayStarEarned").ToString();
		_OrderServedText.text = PlayerPrefs.GetInt("DayOrderServed").ToString();

		SetLevelDetails();
	}
	IEnumerator ScaleAnimation()
	{
		float speed = 2f * Time.deltaTime;
		Vector3 originalScale = gameObject.transform.localScale * PlayerPrefs.GetFloat("ScaleFacter");
		gameObject.transform.localScale = new Vector3(0.1f,0.1f,1f);
		// The step comes from the first frame's delta time only; the loop overshoots the target by
		// up to one step and then sets the target exactly.
		while(gameObject.transform.localScale.x - originalScale.x < speed)
		{
			Vector3 originalScale2 = gameObject.transform.localScale;
			gameObject.transform.localScale = new Vector3(originalScale2.x + speed,originalScale2.y + speed,1f);
			yield return null;
		}
		gameObject.transform.localScale = originalScale;
	}
	
	void SetLevelDetails()
	{
		m_iReqStarToLevelUp = PlayerPrefs.GetInt("level")*50;
		
		Vector3 CurretPos = _BarMask.transform.localPosition;
		Vector3 originalScale = _BarMask.transform.localScale;
		
		// Shifts the mask along x by the star fraction of its own x scale, measured from its
		// current position, so each call adds another shift. For example, level 2 needs 100 stars,
		// and 25 stars moves the mask by 0.25 times scale.x.
		_BarMask.transform.localPosition = new Vector3(CurretPos.x + ((float)PlayerPrefs.GetInt("star")/(float)m_iReqStarToLevelUp) * originalScale.x ,CurretPos.y,CurretPos.z);
		_LevelText.text = PlayerPrefs.GetInt("level").ToString();
		
		// Shows progress as current stars over required stars, for example 25/100.
		_CurrentStarText.text = PlayerPrefs.GetInt("star")+"/"+m_iReqStarToLevelUp;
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
				if(hit.collider.gameObject.name == "CloseBtn" ||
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
		// Because this also runs on the press frame, a click counts only if the same-named object
		// is under the pointer on the frames the ray hits something. Until a listed object has
		// been pressed, _HittedObj stays null and release does nothing.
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
				if(_HittedObj.name == "CloseBtn"||
					_HittedObj.name == "OrderTransparentBg")
				{
					if(_HittedObj.name != "OrderTransparentBg")
					{
						_HittedObj.transform.localScale = mv3_OriginalScale;
					}
				}
				
				if(mbanimationEnable)
				{
					// Only the close button plays the tap sound; it also waits 0.2 seconds before
					// closing, while the background closes at once.
					if(_HittedObj.name != "OrderTransparentBg")
						SoundManagerCs.Instance.PlayButtonSound((int)_enButtonSoundType._1337_play_btn_tapA);
					
					mbanimationEnable = false;
					StartCoroutine(OnButtonClick(_HittedObj.name));
				}
			}
		}
	}
	IEnumerator OnButtonClick(string btnName)
	{
		float delay = 0.2f;
		if(btnName == "OrderTransparentBg")
			delay = 0.0f;
		
		yield return new WaitForSeconds(delay);
		if(btnName == "CloseBtn")
		{
			
		}
		// The main menu takes precedence. The gameplay screen is notified only when no MainMenu
		// object was found at start.
		if(_MainMenuScreen)
		{
			_MainMenuScreen.GetComponent<MainMenuScript>().SetTouchActive();
		}else if(_GamePlayScreen)
		{
			_GamePlayScreen.GetComponent<GamePlayManagerScript>().SetTouchActive();
		}
		Destroy(this.gameObject);
	}
	void SetLanguageText()
	{
		// Each label replaces the literal NEWLINE marker with a line break, so a translation can
		// hold several lines on one INI line.
		string str = GameString.Instance.GetString("GameRecord.OrderProcessed");
		str = str.Replace("NEWLINE","\n");
		_MsgTextOrder.text = str;
		
		str = GameString.Instance.GetString("GameRecord.CoinEarned");
		str = str.Replace("NEWLINE","\n");
		_MsgTextCoin.text = str;
		
		str = GameString.Instance.GetString("GameRecord.StarEarned");
		str = str.Replace("NEWLINE","\n");
		_MsgTextStar.text = str;
		
		str = GameString.Instance.GetString("GameRecord.Reward");
		str = str.Replace("NEWLINE","\n");
		_MsgTextReward.text = str;
	}
}
