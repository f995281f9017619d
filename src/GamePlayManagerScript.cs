/*
 * Runs the dress-up gameplay screen: it spawns the chosen character prefab, shows a sliding item
 * scroller, turns mouse taps on named colliders into button actions, and scores the dressed
 * character against a reference order object when Done is pressed. Update passes input to
 * HandleTouch only while m_bPopUpActive is false and no refill popup exists, and a tap fires on
 * release through OnButtonClick. Scoring builds up m_iCoin and m_iStar, then
 * CheckOrderServeCondition and CheckLevelUpCondition store stars, level and daily totals in
 * PlayerPrefs. While the TutorialActive preference is 1, HelpManager prompts step BtnName through
 * PopUpBtn, CapSelectBtn and DoneBtn, and RootToOrderPage ends the tutorial once TutorialLoop
 * reaches 3.
 */
using UnityEngine;
using System.Collections;

public class GamePlayManagerScript : MonoBehaviour {
	
	//Variable 
	GameObject _HittedObj;
	/// <summary>
	/// Scale saved before the press shrink: the object's own scale for top-bar buttons, its
	/// parent's scale for BtnArray entries.
	/// </summary>
	Vector3 mv3_OriginalScale;
	/// <summary>
	/// True while the pointer is still over the pressed object; the click fires on release only
	/// when this is true.
	/// </summary>
	bool mbanimationEnable = false;

	//Public  Member Variable--------------------------------------------------------- 
	public GameObject _ScrollerPopUp;
	/// <summary>
	/// Indexed directly by the characterIndex given to LoadCharacterOnScreenInGameArea.
	/// </summary>
	public GameObject[] _CharacterPrefabArray = new GameObject[5];
	public GameObject _Dress;
	public GameObject _Cap;
	public GameObject _Glass;
	public GameObject _Scarf;
	public GameObject _Ball; 
	public GameObject _PopUpBtn;
	public GameObject _OrderScreen;
	public GameObject _MainMenu;
	public GameObject _DoneBtn;
	public GameObject _ResetBtn;
	public GameObject _HomeBtn;
	public GameObject _shopBtn;
	public GameObject _StarBtn;
	public GameObject _StarInfoPrefab;
	public TextMesh _CoinText;
	public GameObject _LevelText;
	public GameObject _CoinPopUpPrefab;
	public GameObject _GameCentrePopUpPrefab;
	public GameObject _MoveAnimator;
	public GameObject _GameTitle;
	public GameObject _BG;
	
	GameObject m_Character;
	GameObject m_ReferenceObj;
	/// <summary>
	/// When true, Update skips HandleTouch; OnButtonClick and a level-up set it, and SetTouchActive
	/// and most button branches clear it.
	/// </summary>
	bool m_bPopUpActive = false;
	/// <summary>
	/// Distance the scroller moved right when opened, so closing moves it back by the same amount;
	/// it is zero after a close.
	/// </summary>
	float m_fPopUpCurrentLenght = 0f;
	/// <summary>
	/// Per-order totals, zeroed when a character is loaded and added to during scoring.
	/// </summary>
	int m_iCoin = 0;
	int m_iStar = 0;
	/// <summary>
	/// One-based character id passed to the achievement script.
	/// </summary>
	int m_iDogId = 0;
	/// <summary>
	/// Counts Done presses outside the tutorial; RootToOrderPage shows a full-screen ad when it
	/// equals 5.
	/// </summary>
	int m_iAdsCounter = 0;
	/// <summary>
	/// Tag of the reference object, used as the key suffix for order preferences.
	/// </summary>
	string m_iSelectedTag = null;
	/// <summary>
	/// Category buttons; a tap on one scales its parent, and entry 1 is the target of the cap
	/// tutorial step.
	/// </summary>
	public GameObject[] BtnArray = new GameObject[5];
	GameObject m_StarInfoObj;
	/// <summary>
	/// Current tutorial step name, also passed to OnButtonClick when the prompt is answered.
	/// </summary>
	string BtnName;
	/// <summary>
	/// Multiplies the closed scroller x in DestroyReferenceObjectAndClosePopUp; it stays 0 until
	/// SetScalefactor is called.
	/// </summary>
	private float mf_Scalefactor;
	/// <summary>
	/// Base scale for the level label, chosen in SetScalefactor and cut to 80% from level 100 on.
	/// </summary>
	Vector3 m_v3OriginalScaleOfLevel;
	
	void Start()
	{
		// An absent key reads as 0, which would collapse these five buttons to zero scale.
		float scalefactor = PlayerPrefs.GetFloat("ScaleFacter");
		_HomeBtn.transform.localScale = _HomeBtn.transform.localScale * scalefactor;
		_ResetBtn.transform.localScale = _ResetBtn.transform.localScale * scalefactor;
		_DoneBtn.transform.localScale = _DoneBtn.transform.localScale * scalefactor;
		_shopBtn.transform.localScale = _shopBtn.transform.localScale * scalefactor;
		_StarBtn.transform.localScale = _StarBtn.transform.localScale * scalefactor;
		
		// The second test overrides the first: aspect 1.9 ends at x -6.25, 1.6 at x -5, and below
		// 1.58 the scene position is kept.
		if(Camera.main.aspect >= 1.58f)
		{
			_ScrollerPopUp.transform.localPosition = new Vector3(-5,0,0);
		}
		if(Camera.main.aspect > 1.82f)
		{
			_ScrollerPopUp.transform.localPosition = new Vector3(-6.25f,0,0);
		}
		
		Debug.Log("Width --> "+Screen.width+"  Height--> "+Screen.height);
		Debug.Log("Aspet Ratio---> "+Camera.main.aspect);
	}
	
	void OnEnable()
	{
		// Runs each time the screen is shown, so coin text and title reflect the stored values.
		_CoinText.text = PlayerPrefs.GetInt("coin").ToString();
		_GameTitle.GetComponent<TextMesh>().text = PlayerPrefs.GetString("GameTitle");
		if(PlayerPrefs.GetString("GameTitle") == "PetSalon")
		{
			_GameTitle.GetComponent<TextMesh>().text = GameString.Instance.GetString("GamePlay.Name");
		}
		
		Texture2D textureObj = Resources.Load("BGGamePlay") as Texture2D;
		_BG.renderer.material.mainTexture = textureObj;
	
		// Starts the first tutorial prompt when the screen opens in tutorial mode.
		if(PlayerPrefs.GetInt("TutorialActive") == 1)
		{
			BtnName = "PopUpBtn";
			StartCoroutine(CallBackFromScrollPopUpInTutorialMode());
		}
	}
	
	
	/// <summary>
	/// HelpManager calls this after the player answers a prompt; the click for the current step is
	/// started before BtnName advances, then the scroller plays tutorial step 1 or 2.
	/// </summary>
	void PopUpCallBack()
	{
		StartCoroutine(OnButtonClick(BtnName));
		if(BtnName == "PopUpBtn" )
		{
			BtnName = "CapSelectBtn";
			_ScrollerPopUp.GetComponent<ScrollerPopUpManagerScript>().PlayTutorial(m_iSelectedTag,1);
			
		}else if(BtnName == "CapSelectBtn")
		{
			BtnName = "DoneBtn";
			_ScrollerPopUp.GetComponent<ScrollerPopUpManagerScript>().PlayTutorial(m_iSelectedTag,2);
			
		}else if(BtnName == "DoneBtn" )
		{
			// Each finished Done step adds one loop; RootToOrderPage ends the tutorial at 3.
			PlayerPrefs.SetInt("TutorialLoop",PlayerPrefs.GetInt("TutorialLoop")+1);
			print("done count -->"+PlayerPrefs.GetInt("TutorialLoop"));
		}
	}
	
	/// <summary>
	/// Callback of the last tutorial message, opening the order screen as a normal completed order
	/// would.
	/// </summary>
	void TutorialCompleted()
	{
		_OrderScreen.SetActive(true);
		_OrderScreen.GetComponent<OrderManagerScript>().OnOrderCompleted();
	}
	
	//-------------------------------------------------------------------------------------------------
	public IEnumerator CallBackFromScrollPopUpInTutorialMode()
	{
		// Short wait before showing the prompt for the step held in BtnName.
		yield return new WaitForSeconds(0.1f);
		string msg = string.Empty;
		if(BtnName == "PopUpBtn")
		{
			msg = GameString.Instance.GetString("Tutorial.Msg4");
			msg = msg.Replace("NEWLINE","\n");
			HelpManager.sharedManager.showInstructionWithArrow(msg,instructionDirection.Right,_PopUpBtn,null,PopUpCallBack);
			
		}else if(BtnName == "CapSelectBtn")
		{
			msg = GameString.Instance.GetString("Tutorial.Msg6");
			msg = msg.Replace("NEWLINE","\n");
			// The cap step also highlights the CapImage child next to the cap button.
			GameObject childObj = BtnArray[1].transform.parent.FindChild("CapImage").gameObject;
			HelpManager.sharedManager.showInstructionWithArrow(msg,instructionDirection.Right,BtnArray[1],childObj,PopUpCallBack);
		}else if(BtnName == "DoneBtn")
		{
			msg = GameString.Instance.GetString("Tutorial.Msg7");
			msg = msg.Replace("NEWLINE","\n");
			HelpManager.sharedManager.showInstructionWithArrow(msg,instructionDirection.Left,_DoneBtn,null,PopUpCallBack);
		}
	}
	//------------------------------------------------------------------------------------------------
	public void LoadCharacterOnScreenInGameArea(int characterIndex)
	{
		// In tutorial mode the prompt chain restarts at PopUpBtn; otherwise the bottom banner ad
		// is requested.
		if(PlayerPrefs.GetInt("TutorialActive") == 1)
		{
			BtnName = "PopUpBtn";
			StartCoroutine(CallBackFromScrollPopUpInTutorialMode());
		}else{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads,string.Empty,null);
		}
		// Levels from 100 have three digits, so the label is drawn at 80% of its base scale.
		if(PlayerPrefs.GetInt("level") >= 100)
		{
			_LevelText.transform.localScale = new Vector3(m_v3OriginalScaleOfLevel.x * 0.8f,m_v3OriginalScaleOfLevel.y*0.8f,1);
		}
		_LevelText.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("level").ToString();
		
		m_iCoin = 0;
		m_iStar = 0;
		// For example, index 0 gives dog id 1.
		m_iDogId = characterIndex+1;
		
		_ScrollerPopUp.SetActive(true);
		_DoneBtn.SetActive(false);
		_ResetBtn.SetActive(false);
		
		// Enables the star, home and shop colliders; PopUpBtn is left as it is when the status is
		// true.
		SetBtnsAccessibiltyStatus(true);
		// The reference object is found by name, and its tag keys the order data used in scoring.
		if(GameObject.Find("ReferenceObjectForGameArea"))
		{
			m_ReferenceObj = GameObject.Find("ReferenceObjectForGameArea");
			m_iSelectedTag = m_ReferenceObj.tag;
		}
		// Named "Character" so DestroyCharacter and OnButtonClick can find it by name.
		m_Character = (GameObject)Instantiate(_CharacterPrefabArray[characterIndex]);
		m_Character.name = "Character";
		m_Character.transform.parent = transform;
		m_Character.transform.localPosition = new Vector3(0,-2,0);
		m_Character.transform.localScale = new Vector3(2,2,1);
		
		// Opens the dress category by default for each new character.
		StartCoroutine(OnButtonClick("DressSelectBtn"));
		
		m_StarInfoObj = (GameObject)Instantiate(_StarInfoPrefab);
		m_StarInfoObj.GetComponent<StarRateInfoScript>().CreateStarObject(m_ReferenceObj.transform.localPosition.x);
	}
	
	/// <summary>
	/// The scroller x scale becomes the factor itself, with y and z kept; the popup button y scale
	/// becomes 1.38 times the factor, with x kept.
	/// </summary>
	public void SetScalefactor(float scalefactor)
	{
	
		mf_Scalefactor = scalefactor;
		Vector3 v3Scrollerpopupscale = new Vector3(1,_ScrollerPopUp.transform.localScale.y,_ScrollerPopUp.transform.localScale.z);
		_ScrollerPopUp.transform.localScale = new Vector3(v3Scrollerpopupscale.x*scalefactor,v3Scrollerpopupscale.y,v3Scrollerpopupscale.z);
		
		Vector3 v3popupBtnScale = new Vector3(1.38f,1.38f,_PopUpBtn.transform.localScale.z);
		_PopUpBtn.transform.localScale = new Vector3(_PopUpBtn.transform.localScale.x,v3popupBtnScale.y*scalefactor,v3popupBtnScale.z);
		Vector3 v3popupBtnpos = new Vector3(_PopUpBtn.transform.localPosition.x,-4.34f,_PopUpBtn.transform.localPosition.z);
		// Only an exact 0.75 takes this branch: the button drops to y -4.5 (-4.34 minus 0.16) and
		// the level base scale is smaller. Other factors leave the button position unchanged.
		if(scalefactor == 0.75f)
		{
			_PopUpBtn.transform.localPosition = new Vector3(v3popupBtnpos.x,v3popupBtnpos.y-0.16f,v3popupBtnpos.z);
		
		
			m_v3OriginalScaleOfLevel = new Vector3(0.036f,0.048f,1);
		}
		else
		{
			m_v3OriginalScaleOfLevel = new Vector3(0.048f,0.056f,1);
		}
		// Re-enables the popup button collider, which SetBtnsAccessibiltyStatus(false) turns off.
		_PopUpBtn.collider.enabled = true;
		
	}
	
	void Update()
	{
		// Back key does what the Home button does, but without OnButtonClick's delay.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Debug.Log("back");
			m_bPopUpActive = false;
			DestroyReferenceObjectAndClosePopUp();
			DestroyCharacter();
			gameObject.SetActive(false);
			_MainMenu.SetActive(true);
		}
		
		// Touch is ignored while a click is being handled or while an object named
		// "ReffilPopUp(Clone)" exists.
		if(!m_bPopUpActive && !GameObject.Find("ReffilPopUp(Clone)" ))
		{
			HandleTouch();
		}
	}
	
	void HandleTouch()
	{
		Ray wRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit wHit;
		
		// On press, top-bar buttons shrink to 90% of their scale, and category buttons shrink
		// their parent to 95%.
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(wRay, out wHit ,Mathf.Infinity) && wHit.collider.gameObject)
		{
			if(wHit.collider.gameObject.name == "PopUpBtn" ||  wHit.collider.gameObject.name == "HomeBtn" ||  wHit.collider.gameObject.name ==  "ResetBtn" || wHit.collider.gameObject.name == "DoneBtn" ||  wHit.collider.gameObject.name == "StarBtn" || wHit.collider.gameObject.name == "ShopBtn")
            {
				_HittedObj = wHit.collider.gameObject;
				mv3_OriginalScale = _HittedObj.transform.localScale;
				mbanimationEnable = true;
    			_HittedObj.transform.localScale = mv3_OriginalScale * 0.9f;
			
			}else{
				for(int count = 0; count <BtnArray.Length;count++)
				{
					if(wHit.collider.gameObject.name ==  BtnArray[count].name )
		            {
						_HittedObj = wHit.collider.gameObject;
						mv3_OriginalScale =  _HittedObj.transform.parent.localScale;
						mbanimationEnable = true;
						_HittedObj.transform.parent.localScale = mv3_OriginalScale * 0.95f;
						
					}
				}
			}
		}
		
		// While held, each frame recasts the ray and keeps the click armed only if the hit
		// object's name matches the pressed one; leaving all colliders disarms it.
		if(Input.GetMouseButton(0))
		{
			if(Physics.Raycast(wRay, out wHit ,Mathf.Infinity))
			{
				GameObject obj = wHit.collider.gameObject;
				if(obj == null)
				{
					mbanimationEnable =  false;
				}else if(_HittedObj != null && obj != null && _HittedObj.name != obj.name)
				{
					mbanimationEnable = false;
				}else{
					mbanimationEnable = true;
				}
			}else{
				mbanimationEnable = false;
			}
			
		}else if(Input.GetMouseButtonUp(0))
		{
			// Release always restores the saved scale, but dispatches the click only if the
			// pointer stayed on the pressed object.
			if(_HittedObj != null)
            {
				if(_HittedObj.name == "PopUpBtn" ||  _HittedObj.name == "HomeBtn" ||  _HittedObj.name ==  "ResetBtn" || _HittedObj.name == "DoneBtn" ||  _HittedObj.name == "StarBtn" || _HittedObj.name == "ShopBtn")
            	{
					_HittedObj.transform.localScale = mv3_OriginalScale;
				}else{
					for(int count = 0; count <BtnArray.Length;count++)
					{
						if(_HittedObj.name ==  BtnArray[count].name )
			            {
							 _HittedObj.transform.parent.localScale = mv3_OriginalScale;
						}
					}
				}
				if(mbanimationEnable)
				{
					SoundManagerCs.Instance.PlayButtonSound(1);
					mbanimationEnable = false;
		    		StartCoroutine( OnButtonClick(_HittedObj.name));
				}
			}
		}
	}
	
	public IEnumerator OnButtonClick(string btnName)
	{
		// Blocks touch while the click runs; the 0.2s wait is dropped in tutorial mode so prompts
		// chain at once.
		m_bPopUpActive = true;
		float delay = 0.2f;
		if(PlayerPrefs.GetInt("TutorialActive") == 1)
		{
			delay = 0;
		}
		yield return new WaitForSeconds(delay);
		
		if(btnName == "ShopBtn")
		{
			// Scroller tag "2" means open and "1" means closed, so the open scroller slides shut
			// before the shop popup appears.
			if(_ScrollerPopUp.tag =="2")
			{
				StartCoroutine(SetPopUpPosition("close"));
			}
			// Shop and Star leave m_bPopUpActive true, so touch stays blocked until SetTouchActive
			// clears it.
			Instantiate(_CoinPopUpPrefab);
			
		}else if(btnName == "HomeBtn")
		{
			m_bPopUpActive = false;
			DestroyReferenceObjectAndClosePopUp();
			DestroyCharacter();
			gameObject.SetActive(false);
			_MainMenu.SetActive(true);	
			
		}else if(btnName == "DoneBtn")
		{
			print("done clicked");
			if(PlayerPrefs.GetInt("TutorialActive") == 0)
			{
    			m_iAdsCounter ++;
  			}
			m_bPopUpActive = false;
				
			// Disables the top bar and the popup button before scoring, so no second action can
			// start during the result animation.
			SetBtnsAccessibiltyStatus(false);
			CheckOrderServeCondition();
			
			if(_ScrollerPopUp.tag =="2")
			{
				StartCoroutine(SetPopUpPosition("close"));
			}
			_DoneBtn.SetActive(false);
			_ResetBtn.SetActive(false);
			
		}else if(btnName == "ResetBtn")
		{
			m_bPopUpActive = false;
			
			if(_ScrollerPopUp.tag =="2")
			{
				StartCoroutine(SetPopUpPosition("close"));
			}
			_DoneBtn.SetActive(false);
			_ResetBtn.SetActive(false);
			// Clears worn items and star rates, then returns the scroller to its default state.
			ResetCharacter();
			_ScrollerPopUp.GetComponent<ScrollerPopUpManagerScript>().SetDefaultValue();
			
		}else if(btnName =="StarBtn")
		{
			Instantiate(_GameCentrePopUpPrefab);
		}
		else if(btnName == "PopUpBtn")
		{
			m_bPopUpActive = false;
			
			if(_ScrollerPopUp.tag =="1")
			{
				StartCoroutine(SetPopUpPosition("open"));
			}else if(_ScrollerPopUp.tag =="2")
			{
				StartCoroutine(SetPopUpPosition("close"));
			}
		}else{

			m_bPopUpActive = false;
			// Waits one frame if the spawned character is not yet findable by name.
			if(!GameObject.Find("Character"))
			{
				yield return null;
			}
			
			string ItemName = null;
			int TotalNumItem = 0; 
			int unlockedItem = 0;
			int levelNo = PlayerPrefs.GetInt("level");
			// Dress has 10 items and the other categories 12; the unlocked count depends on the
			// stored level. An unknown name passes a null item name and zero counts to the
			// scroller.
			if(m_Character)
			{
				CharacterManagerScript CMScript = m_Character.GetComponent<CharacterManagerScript>();
				if(btnName == "DressSelectBtn")
				{
					ItemName = "Dress";
					TotalNumItem = 10;
					unlockedItem = CMScript._Dress.GetComponent<DressScript>().TotalUnlockedDress(levelNo);
				
				}else if(btnName == "CapSelectBtn")
				{
					ItemName = "Cap";
					TotalNumItem = 12;
					unlockedItem = CMScript._Cap.GetComponent<CapScript>().TotalUnlockedCap(levelNo);
				
				}else if(btnName == "GlassSelectBtn")
				{
					ItemName = "Glass";
					TotalNumItem = 12;
					unlockedItem = CMScript._Glass.GetComponent<GlassScript>().TotalUnlockedGlass(levelNo);
					
				}else if(btnName == "ScarfSelectBtn")
				{
					ItemName = "Scarf";
					TotalNumItem = 12;
					unlockedItem = CMScript._Scarf.GetComponent<ScarfScript>().TotalUnlockedScarf(levelNo);
					
				}else if(btnName == "GiftSelectBtn")
				{
					ItemName = "Gift";
					TotalNumItem = 12;
					unlockedItem = CMScript._Ball.GetComponent<BallScript>().TotalUnlockedBall(levelNo);
				}

				_ScrollerPopUp.GetComponent<ScrollerPopUpManagerScript>().CreateItemsOnCategarySelect(m_Character,ItemName,TotalNumItem,unlockedItem);
			}	
			
		}
	}
	
	public IEnumerator RootToOrderPage(float delay)
	{
		print("----------order completed---------");
		// Re-enables Home, which the Done press disabled, then resets the popup and removes the
		// character.
		_HomeBtn.collider.enabled = true;
		DestroyReferenceObjectAndClosePopUp();
		yield return new WaitForSeconds(0.0f);
		DestroyCharacter();
		// The tutorial ends on the third finished loop: both tutorial preferences return to 0 and
		// the closing message leads to TutorialCompleted.
		if(PlayerPrefs.GetInt("TutorialActive") == 1 && PlayerPrefs.GetInt("TutorialLoop") >= 3)
		{
			PlayerPrefs.SetInt("TutorialActive",0);
			PlayerPrefs.SetInt("TutorialLoop",0);
			string msg = GameString.Instance.GetString("Tutorial.Msg8");
			msg = msg.Replace("NEWLINE","\n");
			HelpManager.sharedManager.showInstructionWithArrow(msg,instructionDirection.Left,null,null,TutorialCompleted);
		}else{
			_OrderScreen.SetActive(true);
			_OrderScreen.GetComponent<OrderManagerScript>().OnOrderCompleted();
			// Only an exact count of 5 shows the ad and restarts the count; the tutorial never
			// increments it.
			if(m_iAdsCounter == 5)
			{
				m_iAdsCounter = 0;
				if(PlayerPrefs.GetInt("TutorialActive") == 0)
				{
					print("%%%%%%%%%%%%%%%%%%%%%%Showing FullScreenAds in unity******************");
					ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,string.Empty,null);
				}
			}
		}
	}
	
	void SetBtnsAccessibiltyStatus(bool status)
	{
		_StarBtn.collider.enabled = status;
		_HomeBtn.collider.enabled = status;
		_shopBtn.collider.enabled = status;
		// A true status never enables PopUpBtn; only SetScalefactor does.
		if(!status)
		{
			_PopUpBtn.collider.enabled = status;
		}
	}
	
	void DestroyCharacter()
	{
		if(GameObject.Find("Character"))
		{
			Destroy(GameObject.Find("Character"));
		}
	}
	
	/// <summary>
	/// Each visible slot goes back to texture 0, and its star rate is cleared with the slot index 0
	/// to 4 in the order Dress, Cap, Glass, Scarf, Ball.
	/// </summary>
	void ResetCharacter()
	{
		if(m_Character)
		{
			CharacterManagerScript CMScript = m_Character.GetComponent<CharacterManagerScript>();
			if(CMScript._Dress.renderer.enabled)
			{
				CMScript._Dress.GetComponent<DressScript>().SetTexture(0);
				ResetStarRate(0);
			}
			if(CMScript._Cap.renderer.enabled)
			{
				CMScript._Cap.GetComponent<CapScript>().SetTexture(0);
				ResetStarRate(1);
			}
			if(CMScript._Glass.renderer.enabled)
			{
				CMScript._Glass.GetComponent<GlassScript>().SetTexture(0);
				ResetStarRate(2);
			}
			if(CMScript._Scarf.renderer.enabled)
			{
				CMScript._Scarf.GetComponent<ScarfScript>().SetTexture(0);
				ResetStarRate(3);
			}
			if(CMScript._Ball.renderer.enabled)
			{
				CMScript._Ball.GetComponent<BallScript>().SetTexture(0);
				ResetStarRate(4);
			}
		}
	}
	
	/// <summary>
	/// Does nothing when no star info object exists.
	/// </summary>
	void ResetStarRate(int objId)
	{
		if(GameObject.Find("StarRateInfoObject(Clone)"))
		{
			GameObject.Find("StarRateInfoObject(Clone)").GetComponent<StarRateInfoScript>().RateToWork(objId,0);
		}
	}
	
	
	IEnumerator SetPopUpPosition(string popUpStatus)
	{
		// iadd is the resting x of the open scroller and btnExtraPos the button x after closing:
		// aspect 1.82 or above uses -0.6 and -2.5, 1.6 to 1.71 uses 1.2 and -1, others use 0 and
		// -2.29.
		float iadd = 0;
		float btnExtraPos = -2.29f;
		bool aspect = false;
		if(Camera.main.aspect >= 1.82f)
		{
			iadd = -0.6f;
			aspect = true;
			btnExtraPos = -2.5f;
		}
		if(Camera.main.aspect >= 1.6f && Camera.main.aspect <= 1.71f)
		{
			iadd = 1.2f;
			aspect = true;
			btnExtraPos = -1f;
		}
		// The step is computed once, so the whole slide moves a fixed distance per frame, for
		// example 0.5 at 60 fps.
		float speed = 30 * Time.deltaTime;	
		if(popUpStatus == "open")
		{
			if(PlayerPrefs.GetInt("TutorialActive") == 0)
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads,string.Empty,null);	
			}
			float posX = _ScrollerPopUp.transform.localPosition.x;
			
			// Moves right while x is left of -speed, then a last Translate covers the rest toward
			// iadd. Starting at x -5 with iadd 0, the stored length becomes 5.
			while(-_ScrollerPopUp.transform.localPosition.x > speed)
			{
				_ScrollerPopUp.transform.Translate(speed,0,0);
				yield return null;
			}
			
			_ScrollerPopUp.transform.Translate(-_ScrollerPopUp.transform.localPosition.x+iadd,0,0);
			_ScrollerPopUp.tag = "2";
			m_fPopUpCurrentLenght = iadd-posX;
			Vector3 btnPos = _PopUpBtn.transform.localPosition;
			_PopUpBtn.transform.localPosition = new Vector3(-4.7f,btnPos.y,btnPos.z);
			
		}else{
			if(PlayerPrefs.GetInt("TutorialActive") == 0)
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads,string.Empty,null);	
			}
			// Moves left by speed while more than one step remains, then by the remainder, so the
			// scroller travels exactly the stored length back.
			while(m_fPopUpCurrentLenght > speed)
			{
				
				_ScrollerPopUp.transform.Translate(-speed,0,0);
				m_fPopUpCurrentLenght -= speed;
			
				yield return null;
			}
			_ScrollerPopUp.transform.Translate(-m_fPopUpCurrentLenght,0,0);
			_ScrollerPopUp.tag = "1";
			m_fPopUpCurrentLenght +=-m_fPopUpCurrentLenght;
			Vector3 btnPos = _PopUpBtn.transform.localPosition;
			_PopUpBtn.transform.localPosition = new Vector3(btnExtraPos,btnPos.y,btnPos.z);
			// In the two special aspect bands the closed scroller is forced to x -6.04 after
			// sliding.
			if(aspect)
			{
				_ScrollerPopUp.transform.localPosition = new Vector3(-6.04f,0,0);
			}
		}
	}
	
	/// <summary>
	/// Closes the scroller at once, without sliding. For example, a factor of 0.75 in the 1.59 to
	/// 1.741 band gives x -3.525; aspects between those bands fall to the -5.45 case.
	/// </summary>
	void DestroyReferenceObjectAndClosePopUp()
	{
		Vector3 v =_ScrollerPopUp.transform.localPosition;
		if(Camera.main.aspect >= 1.82f)
		{
			_ScrollerPopUp.transform.localPosition = new Vector3(-6.04f,0,0);
		}else if(Camera.main.aspect >= 1.59f && Camera.main.aspect <= 1.741f)
		{
			_ScrollerPopUp.transform.localPosition = new Vector3(-4.7f*mf_Scalefactor,v.y,v.z);
		}else if(Camera.main.aspect >= 1.75f && Camera.main.aspect <= 1.81f)
		{
			_ScrollerPopUp.transform.localPosition = new Vector3(-5*mf_Scalefactor,v.y,v.z);
		}else{
			_ScrollerPopUp.transform.localPosition = new Vector3(-5.45f*mf_Scalefactor,v.y,v.z);
		}
		
		_ScrollerPopUp.tag ="1";
		Vector3 btnPos = _PopUpBtn.transform.localPosition;
		_PopUpBtn.transform.localPosition = new Vector3(-2.29f,btnPos.y,btnPos.z);
		// Removes the current order's reference and star info so the next order starts without
		// them.
		if(GameObject.Find("ReferenceObjectForGameArea"))
		{
			Destroy(GameObject.Find("ReferenceObjectForGameArea"));
		}
		if(GameObject.Find("StarRateInfoObject(Clone)"))
		{
			Destroy(GameObject.Find("StarRateInfoObject(Clone)"));
		}
	}
	
	
	void CheckOrderServeCondition()
	{
		int refId = 0 ;
		int charId = 0;
		// With no character or reference object nothing is scored, but stars add 0 and the level
		// check still runs.
		if(m_Character != null && m_ReferenceObj != null)
		{
			CharacterManagerScript ref_CMScript = m_ReferenceObj.GetComponent<CharacterManagerScript>();
			CharacterManagerScript char_CMScript = m_Character.GetComponent<CharacterManagerScript>();
				
			// The order string is split on commas, and fields 1 to 5 stand for Dress, Cap, Glass,
			// Scarf and Ball; field 0 is skipped. A string with three fields checks only dress and
			// cap, and only slots the reference shows are scored.
			string tag = m_ReferenceObj.tag;
			tag = PlayerPrefs.GetString("DataOfOrder"+tag);
			string[] orderInfoArray = tag.Split(',');
			
			for(int num = 1; num < orderInfoArray.Length;num ++)
			{
				if(num == 1 && ref_CMScript._Dress.renderer.enabled)
				{
					refId = ref_CMScript._Dress.GetComponent<DressScript>().GetCurrentTextureId();
					charId = char_CMScript._Dress.GetComponent<DressScript>().GetCurrentTextureId();
					if(charId != 0)
					{
						PlayerPrefs.SetInt("AppliedShirtCount",PlayerPrefs.GetInt("AppliedShirtCount")+1);
						CalculateStarCoin(refId,charId);
					}else{
						// An order item left bare adds 10 coins and 1 star to the running totals.
						m_iCoin += 10;
						m_iStar += 1;
					}
				}else if(num == 2 && ref_CMScript._Cap.renderer.enabled)
				{
					refId = ref_CMScript._Cap.GetComponent<CapScript>().GetCurrentTextureId();
					charId = char_CMScript._Cap.GetComponent<CapScript>().GetCurrentTextureId();
					if(charId != 0)
					{
						PlayerPrefs.SetInt("AppliedCapCount",PlayerPrefs.GetInt("AppliedCapCount")+1);
						CalculateStarCoin(refId,charId);
					}else{
						m_iCoin += 10;
						m_iStar += 1;
					}
					
				}else if(num ==3  && ref_CMScript._Glass.renderer.enabled)
				{
					refId = ref_CMScript._Glass.GetComponent<GlassScript>().GetCurrentTextureId();
					charId = char_CMScript._Glass.GetComponent<GlassScript>().GetCurrentTextureId();
					if(charId != 0)
					{
						PlayerPrefs.SetInt("AppliedGlassCount",PlayerPrefs.GetInt("AppliedGlassCount")+1);
						CalculateStarCoin(refId,charId);
					}else
					{
						m_iCoin += 10;
						m_iStar += 1;
					}
					
				}else if(num == 4 && ref_CMScript._Scarf.renderer.enabled)
				{
					refId = ref_CMScript._Scarf.GetComponent<ScarfScript>().GetCurrentTextureId();
					charId = char_CMScript._Scarf.GetComponent<ScarfScript>().GetCurrentTextureId();
					if(charId != 0)
					{
						PlayerPrefs.SetInt("AppliedScrafCount",PlayerPrefs.GetInt("AppliedScrafCount")+1);
						CalculateStarCoin(refId,charId);
					}else{
						m_iCoin += 10;
						m_iStar += 1;
					}
					
				}else if(num == 5 && ref_CMScript._Ball.renderer.enabled)
				{
					refId = ref_CMScript._Ball.GetComponent<BallScript>().GetCurrentTextureId();
					charId = char_CMScript._Ball.GetComponent<BallScript>().GetCurrentTextureId();
					if(charId != 0)
					{
						PlayerPrefs.SetInt("AppliedGiftCount",PlayerPrefs.GetInt("AppliedGiftCount")+1);
						CalculateStarCoin(refId,charId);
					}else{
						m_iCoin += 10;
						m_iStar += 1;
					}
				}
			}
		}
		// Only stars are added to stored totals here; the coin text shows the stored coin value as
		// it is.
		PlayerPrefs.SetInt("star",PlayerPrefs.GetInt("star")+m_iStar);
		_CoinText.text = PlayerPrefs.GetInt("coin").ToString();
		CheckLevelUpCondition();
	}
	
	public void SetCoinValue()
	{
		_CoinText.text = PlayerPrefs.GetInt("coin").ToString();
	}
	void CheckLevelUpCondition()
	{
		// A level needs level times 50 stars, for example 150 at level 3; on reaching it the level
		// goes up, stars restart at 0 and touch stays blocked.
		int lvlNo = PlayerPrefs.GetInt("level");
		if(PlayerPrefs.GetInt("star") >= lvlNo*50)
		{
			m_bPopUpActive = true;
			PlayerPrefs.SetInt("level",lvlNo+1);
			PlayerPrefs.SetInt("isLevelCompleted",1);	
			PlayerPrefs.SetInt("star",0);
		}else{
			PlayerPrefs.SetInt("isOrder"+m_iSelectedTag+"Completed",1);
		}
		// Animation count rounds stars up to fives: 13 stars give 3, and 0 stars give 0.
		_MoveAnimator.GetComponent<BezierMoveAnimation>().StartCoroutine("StartAnimation",(m_iStar+4)/5);
		if(PlayerPrefs.GetInt("level") >= 100)
		{
			_LevelText.transform.localScale = new Vector3(m_v3OriginalScaleOfLevel.x * 0.8f,m_v3OriginalScaleOfLevel.y*0.8f,1);
		}
		SetGamecentreRecords();
		GetComponent<AchievementScript>().StoreValueForAchievement(m_iDogId,m_iStar,m_iCoin);
	}
	

	/// <summary>
	/// An exact texture match gives 5 stars and any other worn item 3; the order's coin value is
	/// added either way. An order worth 20 with dress matched and cap not gives 8 stars and 40
	/// coins.
	/// </summary>
	void CalculateStarCoin(int textureId1,int textureId2)
	{
		string tag = m_ReferenceObj.tag;
		int coin = PlayerPrefs.GetInt("CoinOfOrder"+tag);	
		if(textureId1 == textureId2)
		{
			m_iStar += 5;
		}else{
			m_iStar += 3;
		}
		m_iCoin += coin;
	}
	
	void SetGamecentreRecords()
	{
		// Adds this order's totals and one served order to the daily counters.
		PlayerPrefs.SetInt("DayCoinEarned",PlayerPrefs.GetInt("DayCoinEarned")+m_iCoin);
		PlayerPrefs.SetInt("DayStarEarned",PlayerPrefs.GetInt("DayStarEarned")+m_iStar);
		PlayerPrefs.SetInt("DayOrderServed",PlayerPrefs.GetInt("DayOrderServed")+1);
		
		
	}
	
	////////////////////// GET/SET value///////////////////////////
	public string GetInfoString()
	{
		// Returns the raw comma-separated order string for the current reference object's tag.
		string tag = m_ReferenceObj.tag;
		tag = PlayerPrefs.GetString("DataOfOrder"+tag);
		return tag;
	}
		
	
	public GameObject GetMainCharacter()
	{
		return m_Character;
	}
	
	/// <summary>
	/// Coins scored for the current order, zeroed on each character load.
	/// </summary>
	public int GetCurrentOrderServeCoin()
	{
		return m_iCoin;
	}
	
	public void SetTouchActive()
	{
		// Clears the input block so Update resumes handling touch.
		m_bPopUpActive = false;
	}
}
