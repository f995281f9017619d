/*
 * Drives the main menu. Start measures the orthographic view, stores it and a layout scale factor
 * in PlayerPrefs, loads localized strings and runs a loading-bar coroutine, which then shows and
 * scales the buttons and labels. Each frame, mouse input is raycast against the BtnArray buttons:
 * a press shrinks the hit button, and a release over the same object plays a click and sends its
 * name to OnButtonClick. m_bPopUpActive is the shared gate. OnButtonClick sets it, and it stays
 * set until a popup calls SetTouchActive or makeTouchEnable, or until a branch that opens nothing
 * clears it. First-launch defaults and the tutorial start only after the buttons are enabled.
 */
using UnityEngine;
using System.Collections;

public class MainMenuScript : MonoBehaviour
{
	public GameObject 			_OrderScreen		= null;
	public GameObject 			_LoadingObj			= null;
	public GameObject 			_LoadingText		= null;
	public GameObject 			_BarMask			= null;
	public GameObject 			_GameTitle			= null;
	public GameObject 			_Bg    		    	= null;
	
	public GameObject			_CoinPopUpPrefab 		= null;
	public GameObject 			_CoinImage				= null;
	public GameObject 			_CoinText				= null;
	public GameObject 			_LevelText				= null;
	public GameObject 			_GameCentrePopUpPrefab 	= null;
	public GameObject 			_SettingPopUpPrefab		= null;
	public GameObject 			_InfoCreditPopUpPrefab	= null;
	public GameObject 			_HelpPopUpPrefab		= null;
	public GameObject 			LanguagePopupPrefab		= null;
	public GameObject			VideoAdsPrefab			= null;	
	public GameObject			VideoadsBtn				= null;
	
	/// <summary>
	/// Button pressed on mouse-down. It is kept after release and is replaced only by the next
	/// press on a BtnArray button.
	/// </summary>
	private GameObject 			_HittedObj 				= null;
	/// <summary>
	/// Indices matter: SetTusSetTouchStatus always re-enables [5], the tutorial and SetLanguageText
	/// use [4] (its first child holds the play label), and ad removal hides the last one,
	/// [Length-1]. Each slot pairs with BtnTextureArray at the same index.
	/// </summary>
	public GameObject[] 		BtnArray 				= new GameObject[8];
	public Texture2D[] 			BtnTextureArray  		= new Texture2D[8];
	/// <summary>
	/// Scale of _HittedObj before it was shrunk to 95%, restored on mouse-up.
	/// </summary>
	private Vector3 			mv3_OriginalScale 		= Vector3.zero;
	/// <summary>
	/// True while the pointer is still over the pressed button; the click fires only if this is
	/// true at release.
	/// </summary>
	private bool 				mbanimationEnable 		= false;
	
	private string 				mLanguage 				= "English";
	/// <summary>
	/// Tutorial step marker: empty for the first message, then set to the play button's name so the
	/// second callback clicks it.
	/// </summary>
	private string 				_iHelpID 				= string.Empty;
	/// <summary>
	/// While true, Update skips HandleTouch, so taps reach only the open popup.
	/// </summary>
	private bool 				m_bPopUpActive 			= false;
	
	/// <summary>
	/// Level label scale captured in EnableButtons, before the 0.8 shrink applied for levels of 100
	/// or more.
	/// </summary>
	private Vector3 m_v3OriginalScaleOfLevel 			= Vector3.zero;
	
	/// <summary>
	/// View size in world units: height is twice the orthographic size, and width follows the
	/// screen aspect. For example, size 5 on 1920x1080 gives height 10 and width about 17.78.
	/// </summary>
	private float m_iwidth;
	private float m_iheight;
	
	/// <summary>
	/// Passed to OrderManagerScript when Play is clicked; set per aspect band in ResizeBg.
	/// </summary>
	private float mf_Scalefactor = 1;
	/// <summary>
	/// Multiplier applied to the buttons and header labels in EnableButtons.
	/// </summary>
	private float m_fScalefactor = 1.0f;
	

	private void Start()
	{
		GUI.depth = -1;
		m_iheight = Camera.main.orthographicSize * 2f;
		m_iwidth = m_iheight * Screen.width / Screen.height;
		
		// Written on every start, so the stored size always matches the current screen.
		PlayerPrefs.SetFloat("winHeight", m_iheight);
		PlayerPrefs.SetFloat("winWidth", m_iwidth);
		
		// GetString returns an empty string for a missing key, so English stays the default until
		// a language has been saved.
		string language  = PlayerPrefs.GetString ("Language");
		if(language != string.Empty)
		{
			mLanguage = language;
		}
		print("mLanguage -> "+mLanguage);
		// The language must be set before LoadStrings, and the strings loaded before the
		// loading-text lookup below.
		GameString.Instance.SetLanguage(mLanguage);
		GameString.Instance.LoadStrings();
		
		_LoadingText.GetComponent<TextMesh>().text = GameString.Instance.GetString("MainMenu.Loading");
		
		// ResizeBg must run before the loading coroutine, because EnableButtons uses the
		// m_fScalefactor it sets.
		ResizeBg();
		StartCoroutine(LoadingScreen());
	}
	
	private void Awake()
	{
		Application.targetFrameRate = 60;
	}
	
	/// <summary>
	/// Runs on every activation, so the background, coin, level and title are refreshed from
	/// PlayerPrefs each time.
	/// </summary>
	private void OnEnable()
	{
		string Title = "MainMenu";
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalytics, Title, null);
	
		// GetInt returns 0 for a missing key, so on the very first run the banner is requested
		// here and then hidden again by FirstLaunch.
		if(PlayerPrefs.GetInt("TutorialActive") == 0)
		{
			print("-------------------- In enable to show  banner ads-------------------");
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, string.Empty , null);
		}
		
		m_bPopUpActive = false;
		
		_Bg.renderer.material.mainTexture = Resources.Load("BGMainMenu") as Texture2D;
		
		_CoinText.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("coin").ToString();
		_LevelText.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("level").ToString();
		_GameTitle.GetComponent<TextMesh>().text = PlayerPrefs.GetString("GameTitle");
		
		// Starts or stops the pulse on the video-ads button according to StopVideoAds.
		checkVideoTrailorAvailabilty();
	}
	
	// chacking first launch
	private void FirstLaunch()
	{
		// firstLaunch reads 0 only when the key was never written, so this block seeds the save
		// keys once and shows the language chooser. Later launches only start the tutorial, and
		// only while TutorialActive is still 1.
		if(PlayerPrefs.GetInt("firstLaunch") == 0)
		{
			PlayerPrefs.SetInt("firstLaunch", 1);
			PlayerPrefs.SetInt("coin", 0);
			PlayerPrefs.SetInt("star", 0);
			PlayerPrefs.SetInt("level", 1);
			PlayerPrefs.SetInt("isLevelCompleted", 1);
			PlayerPrefs.SetInt("soundStatus", 1);
			PlayerPrefs.SetInt("musicStatus", 1);
			PlayerPrefs.SetInt("FBStatus", 0);
			PlayerPrefs.SetInt("removeAds", 0);
	
			// Comma-separated lists of 5s: ten entries for shirts and twelve for each of the other
			// kinds.
			PlayerPrefs.SetString("ShirtUsedBy", "5,5,5,5,5,5,5,5,5,5");
			PlayerPrefs.SetString("CapUsedBy", "5,5,5,5,5,5,5,5,5,5,5,5");
			PlayerPrefs.SetString("GlassUsedBy", "5,5,5,5,5,5,5,5,5,5,5,5");
			PlayerPrefs.SetString("ScarfUsedBy", "5,5,5,5,5,5,5,5,5,5,5,5");
			PlayerPrefs.SetString("GiftUsedBy", "5,5,5,5,5,5,5,5,5,5,5,5");
			
			// Resets slots 1 to 6; the upper bound is exclusive.
			for(int i = 1; i < 7; i++)
			{
				PlayerPrefs.SetString("DataOfOrder"+i, null);
				PlayerPrefs.SetInt("CoinOfOrder"+i, 0);
				PlayerPrefs.SetInt("RemainTimeFor"+i, 0);
				PlayerPrefs.SetInt("Dog"+i+"ServedCount", 0);
			}
			
			PlayerPrefs.SetInt("Day", System.DateTime.Now.Day);
			PlayerPrefs.SetInt("Month", System.DateTime.Now.Month);
			PlayerPrefs.SetInt("Year", System.DateTime.Now.Year);
			
			// For Restarting Game
			PlayerPrefs.SetString("QuitTime", System.DateTime.Now.ToString());
			
			PlayerPrefs.SetString("GameTitle", "PetSalon");
			PlayerPrefs.SetInt("LanguageIndex", 0);
			PlayerPrefs.SetString("Language", "English");
			PlayerPrefs.SetFloat("ScaleFacter", 1.0f);
			
			// For Achievements
			PlayerPrefs.SetInt("AchievedStar", 0);
			PlayerPrefs.SetInt("AchievementStar", 0);
			PlayerPrefs.SetInt("AchievedCoin", 0);
			PlayerPrefs.SetInt("AchievementCoin", 0);
			PlayerPrefs.SetInt("AchievementOrderServed", 0);
			
			PlayerPrefs.SetInt("AppliedShirtCount", 0);
			PlayerPrefs.SetInt("AppliedCapCount", 0);
			PlayerPrefs.SetInt("AppliedGlassCount", 0);
			PlayerPrefs.SetInt("AppliedScrafCount", 0);
			PlayerPrefs.SetInt("AppliedGiftCount", 0);
			
			// For Tutorial
			PlayerPrefs.SetInt("TutorialActive", 1);
			
			// The banner stays hidden during the tutorial; OnEnable shows it only when
			// TutorialActive is 0.
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty , null);
			
			Instantiate(LanguagePopupPrefab);
		}
		else if(PlayerPrefs.GetInt("TutorialActive") == 1)
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty , null);
			StartCoroutine(CallTutorial());
		}
	}
	
	/// <summary>
	/// Picks scale factors from the width/height ratio. The range [1.6,1.8) gives 1.05 and 1.2 with
	/// a stored 0.98; (1.45,1.55) sets only mf_Scalefactor to 0.85; (1.3,1.4) gives 0.75 and 1.0;
	/// 1.82 and above gives 1.0 and 1.0 with a stored 1.2. Ratios in the gaps keep 1, 1 and a
	/// stored 1.0. For example, 1920x1080 is about 1.78, so buttons grow by 1.2.
	/// </summary>
	private void ResizeBg()
	{
		float ratio =  (float) Screen.width / (float) Screen.height;
		
		// Reset first, so no earlier value survives when no band matches.
		PlayerPrefs.SetFloat("ScaleFacter",1.0f);
		
		if(ratio>= 1.6f && ratio< 1.8f)
		{
			mf_Scalefactor = 1.05f;
			m_fScalefactor = 1.2f;
			PlayerPrefs.SetFloat("ScaleFacter", 0.98f);
		}
		else if(ratio > 1.45f && ratio < 1.55f)
		{
			mf_Scalefactor = 0.85f;
		}
		else if(ratio > 1.3f && ratio < 1.4f)
		{
			mf_Scalefactor = 0.75f;
			m_fScalefactor = 1.0f;
			PlayerPrefs.SetFloat("ScaleFacter",1.0f);
		}
		
		if(ratio >= 1.82f)
		{
			mf_Scalefactor = 1.0f;
			m_fScalefactor = 1.0f;
			PlayerPrefs.SetFloat("ScaleFacter", 1.2f);
		}
		
		// Only screens of ratio 1.82 or wider stretch the background to the full view plus 0.3 in
		// height; narrower screens keep its scene scale.
		Vector3 originalScale = _Bg.transform.localScale;
		
		if(ratio >= 1.82f)
		{
			_Bg.transform.localScale = new Vector3(m_iwidth, m_iheight + 0.3f, originalScale.z);
		}
	}
	
	private void Update()
	{
		// Escape quits even while a popup is open, because it is checked before the m_bPopUpActive
		// gate.
		if(Input.GetKeyDown(KeyCode.Escape) == true)
		{
			Debug.Log("application quit");
			Application.Quit();
		}
		
		if(!m_bPopUpActive)
		{
			HandleTouch();
		}
	}
	
	/// <summary>
	/// Detects a click as press, drag and release. On press, a hit on an object named like a
	/// BtnArray entry is remembered and shrunk; while held, this checks whether the ray still hits
	/// that name; on release, the scale is restored and the click fires only if the pointer is
	/// still over it.
	/// </summary>
	private void HandleTouch()
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if(Input.GetMouseButtonDown(0))
		{
			if(Physics.Raycast(ray, out hit,Mathf.Infinity))
			{
				if(hit.collider.gameObject)
				{
					// Matching is by name, so any collider that shares a button's name counts as
					// that button.
					for(int i = 0; i < BtnArray.Length; i++)
					{
						if (hit.collider.gameObject.name == BtnArray[i].name)
						{
							_HittedObj = hit.collider.gameObject;
							mv3_OriginalScale = _HittedObj.transform.localScale;
							mbanimationEnable = true;
							_HittedObj.transform.localScale = mv3_OriginalScale * 0.95f;
						}
					}
				}
			}
		}
		// Also runs on the press frame, so mbanimationEnable is recomputed right after being set.
		if(Input.GetMouseButton(0))
		{
			if(Physics.Raycast(ray, out hit,Mathf.Infinity))
			{
				GameObject hittedObj = hit.collider.gameObject;
		
				if(hittedObj == null)
				{
					mbanimationEnable = false;
				}
				else if(_HittedObj != null && hittedObj != null && _HittedObj.name != hittedObj.name)
				{
					mbanimationEnable = false;
				}
				else
				{
					mbanimationEnable = true;
				}
			}
			else
			{
				// Dragging off every collider cancels the click.
				mbanimationEnable = false;
			}
		}
		else if(Input.GetMouseButtonUp(0))
		{
			// The scale is restored even when the click was cancelled.
			if(_HittedObj != null)
			{	
				_HittedObj.transform.localScale = mv3_OriginalScale;
				
				if(mbanimationEnable)
				{
					SoundManagerCs.Instance.PlayButtonSound(1);
					mbanimationEnable = false;
					
					StartCoroutine(OnButtonClick(_HittedObj.name));
				}
			}
		}
	}
		
	/// <summary>
	/// Sets m_bPopUpActive before the delay, so no second tap is read in the meantime. Branches
	/// that open a popup prefab, and PlayBtn, leave it set. Branches that call an external service
	/// clear it at once.
	/// </summary>
	private IEnumerator OnButtonClick(string btnName)
	{
		m_bPopUpActive = true;
		
		float delay = 0.2f;
		// During the tutorial the click fires at once, without the 0.2 s delay.
		if(PlayerPrefs.GetInt("TutorialActive") == 1)
		{
			delay = 0.0f;
		}
		
		yield return new WaitForSeconds(delay);
		
		if (btnName == "PlayBtn")
		{	
			_OrderScreen.SetActive(true);
			_OrderScreen.GetComponent<OrderManagerScript> ().SetScalefactor (mf_Scalefactor);
			_OrderScreen.GetComponent<OrderManagerScript>().OnOrderCompleted();
		}
		else if(btnName == "Achievements")
		{
			Debug.Log("achiement clicked");
			m_bPopUpActive = false;
			GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.show_Achivement, string.Empty, null ,0);
		}
		else if (btnName == "MoreGamesBtn")
		{
			m_bPopUpActive = false;
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.MoreGames, string.Empty, null);
		}
		else if (btnName == "StarBtn")
		{
			Instantiate(_GameCentrePopUpPrefab);
		}
		else if (btnName == "CoinBtn")
		{
			Instantiate(_CoinPopUpPrefab);
		}
		else if (btnName == "LeaderBoardBtn")
		{
			m_bPopUpActive = false;
			GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.show_LeaderBoard, string.Empty, null, 0);
		}
		else if (btnName == "SettingBtn")
		{
			Instantiate(_SettingPopUpPrefab);
		}
		else if (btnName == "HelpBtn")
		{
			m_bPopUpActive = false;
		}
		else if (btnName == "InfoCreditBtn")
		{
			Instantiate(_InfoCreditPopUpPrefab);
		}
		else if (btnName == "RemoveAdsBtn")
		{
			m_bPopUpActive = false;
			// Receiver handles the purchase result, and "0" is sent as the request data.
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppNonConsumable, "0", Receiver);
		}
		else if(btnName == "Videoads")
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty , null);
			// The popup scales in from zero over 0.65 s after a 0.1 s delay, easing out with
			// overshoot.
			GameObject obj = Instantiate(VideoAdsPrefab) as GameObject;
			iTween.ScaleFrom(obj, iTween.Hash("x",0,"y",0,"time",0.65f,"delay",0.1f, "easetype",iTween.EaseType.easeOutBack));
		}
	}
	
	private void SetTouchStatus(bool status)
	{
		// Null slots are skipped here, but slot 5 is read directly below and must be set.
		foreach (GameObject btn in BtnArray) 
		{
			if (btn)
			{
				btn.collider.enabled = status;
			}
		}
		
		if (!BtnArray[5].collider.enabled)
			BtnArray[5].collider.enabled = true;
	}
	
	// Loading Screen
	private IEnumerator LoadingScreen ()
	{
		// The step is fixed from the first frame's deltaTime, about 0.033 units per frame at 60
		// fps.
		float loadingSpeed = Time.deltaTime * 2;
		Vector3 pos = _BarMask.transform.localPosition;
		// Moves the mask right until its x reaches 4 plus one step, then snaps it to exactly 4.
		while ((_BarMask.transform.localPosition.x - 4f) < loadingSpeed)
		{
			_BarMask.transform.localPosition = new Vector3 (_BarMask.transform.localPosition.x+loadingSpeed,pos.y,pos.z);
			yield return null;
		}
		_BarMask.transform.localPosition = new Vector3 (4f, pos.y, pos.z);
		yield return new WaitForSeconds (0.2f);
		
		_LoadingObj.SetActive (false);

		// Buttons, labels and first-launch setup appear only after the bar finishes.
		EnableButtons();
		
		yield return new WaitForSeconds (0.2f);
	}
	
	/// <summary>
	/// Every slot must be non-null. Each call multiplies the current scale, so repeated calls
	/// compound the scaling.
	/// </summary>
	private void EnableButtons ()
	{
		Vector3 originalScale = BtnArray[0].transform.localScale;
		for(int i = 0; i < BtnArray.Length; i++)
		{
			BtnArray[i].SetActive(true);
			originalScale = BtnArray[i].transform.localScale;
			BtnArray[i].transform.localScale = originalScale * m_fScalefactor;
			
			BtnArray[i].renderer.material.mainTexture = BtnTextureArray[i];
		}
		
		_GameTitle.SetActive(true);
		originalScale = _GameTitle.transform.localScale;
		_GameTitle.transform.localScale = originalScale * m_fScalefactor;
		
		_CoinImage.SetActive(true);
		originalScale = _CoinImage.transform.localScale;
		_CoinImage.transform.localScale = originalScale * m_fScalefactor;
		
		_CoinText.SetActive(true);
		originalScale = _CoinText.transform.localScale;
		_CoinText.transform.localScale = originalScale * m_fScalefactor;
		
		_LevelText.SetActive(true);
		// The level label is not scaled by m_fScalefactor; its scale is saved for the three-digit
		// shrink below.
		m_v3OriginalScaleOfLevel = _LevelText.transform.localScale;
		// FirstLaunch must run before the texts are read, so a new save shows its seeded coin,
		// level and title.
		FirstLaunch();
		
		_GameTitle.GetComponent<TextMesh>().text = PlayerPrefs.GetString("GameTitle");
		_CoinText.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("coin").ToString();
		_LevelText.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("level").ToString();
		
		// Levels of 100 or more use 80% width and height; z is forced to 1.
		if(PlayerPrefs.GetInt("level") >= 100)
			_LevelText.transform.localScale = new Vector3(m_v3OriginalScaleOfLevel.x * 0.8f, m_v3OriginalScaleOfLevel.y * 0.8f, 1);
		
		// The last slot is the remove-ads button, hidden once the purchase is recorded.
		if(PlayerPrefs.GetInt("removeAds") == 1)
		{
			int index = BtnArray.Length - 1;
			BtnArray[index].SetActive(false);
		}
			
		SoundManagerCs.Instance.SetMusicStatus(PlayerPrefs.GetInt("musicStatus"));	
		SetLanguageText();
	}
	
	/// <summary>
	/// Two-step tutorial driven by _iHelpID. The first call shows Msg1 with no target, and
	/// HelpCallBack then sets _iHelpID and calls this again. The second call shows Msg2 pointing at
	/// BtnArray[4] and its label child, and the next HelpCallBack clicks that button through
	/// OnButtonClick.
	/// </summary>
	public IEnumerator CallTutorial ()
	{
		yield return new WaitForSeconds(0.1f);
			
		string msg = GameString.Instance.GetString("Tutorial.Msg1");
			
		// Localized strings mark line breaks with the literal token NEWLINE.
		msg = msg.Replace("NEWLINE","\n");
		
		if(_iHelpID == string.Empty)
			HelpManager.sharedManager.showInstructionWithArrow(msg,instructionDirection.Left, null, null, HelpCallBack);
		else
		{
			GameObject childObj = BtnArray[4].transform.GetChild(0).gameObject;
			msg = GameString.Instance.GetString("Tutorial.Msg2");
			
			msg = msg.Replace("NEWLINE","\n");
			HelpManager.sharedManager.showInstructionWithArrow(msg,instructionDirection.Left, BtnArray[4], childObj, HelpCallBack);
		}
	}
	
	public void HelpCallBack ()
	{
		if (_iHelpID == string.Empty)
		{
			_iHelpID = "PlayBtn";
			StartCoroutine(CallTutorial());
		}
		else
		{
			StartCoroutine(OnButtonClick(_iHelpID));
		}
	}
	
	/// <summary>
	/// Public refreshers that re-read PlayerPrefs; SettingPopUpScript calls SetGameTitle after a
	/// rename.
	/// </summary>
	public void SetCoin()
	{
		_CoinText.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("coin").ToString();
	}
	
	public void SetGameTitle()
	{
		_GameTitle.GetComponent<TextMesh>().text = PlayerPrefs.GetString("GameTitle");
	}
	
	/// <summary>
	/// Callback for the remove-ads purchase. "true" records removeAds and hides the last button;
	/// "false" requests a fullscreen ad; any other result does nothing.
	/// </summary>
	private void Receiver(eEXTERNAL_REQ_TYPE eRequestType , string strRequestedData ,string result)
	{
		if(result == "true")
		{
			PlayerPrefs.SetInt("removeAds",1);
			
			int lastIndex = BtnArray.Length - 1;
			BtnArray[lastIndex].SetActive(false);	
		}
		if (result == "false") 
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,string.Empty ,null);
		}
	}
	
	private void SetLanguageText ()
	{
		BtnArray[4].transform.GetChild(0).GetComponent<TextMesh>().text = GameString.Instance.GetString("MainMenu.Play"); 
		
		// A custom name is left as typed; only the default title is replaced by its localized
		// form.
		if(PlayerPrefs.GetString("GameTitle") == "PetSalon")
		{
			_GameTitle.GetComponent<TextMesh>().text = GameString.Instance.GetString("MainMenu.Name");
		}
	}
	
	/// <summary>
	/// Both methods clear m_bPopUpActive so that HandleTouch runs again.
	/// </summary>
	public void SetTouchActive()
	{
		m_bPopUpActive = false;
	}
	
	public void makeTouchEnable()
	{
		m_bPopUpActive = false;
	}
	
	/// <summary>
	/// A StopVideoAds of 0, which includes a missing key, makes the video button pulse by 1.1 every
	/// 0.2 s in a ping-pong loop. Otherwise iTween.Stop halts every running iTween animation.
	/// </summary>
	public void checkVideoTrailorAvailabilty()
	{
		if(PlayerPrefs.GetInt("StopVideoAds") == 0)
		{
			iTween.ScaleBy(VideoadsBtn, iTween.Hash("x",1.1,"y",1.1,"loopType",iTween.LoopType.pingPong ,"time",0.2f));
		}
		else
		{
			iTween.Stop();
		}
	}
}
