/*
 * Runs a rewarded-video popup. On enable it chooses a screen from saved PlayerPrefs flags and asks
 * ExternalInterfaceHandler whether a video can play; a tap then plays a slide animation and
 * requests the video. After a successful video the claim screen opens. Each claim increments
 * TrailerCount, pays the reward the last RandomRewards picked and picks the next one, switching to
 * the ask-friends screen at the third claim and a countdown at the fourth. The pending reward is
 * kept in fields shared by RandomRewards, ShowRewardToCollect and GetRewardAfterVideo.
 * g_Popup_IsTouchEnabledFlag blocks input while animations or ads run, and ChangeText follows each
 * screen switch to fill in the visible screen's text.
 */
using UnityEngine;
using System.Collections;
using System;

public class VideoAddsManagerCs : GUIItemsManager
    {
    public GameObject g_PopUpBg;
    public GameObject _BeforeVideoScreen;
    public GameObject _ClaimRewardScreen;
	public GameObject _AskFriendsScreen;
	public GameObject _AfterAllFourVideos;
	public GameObject _VideoNotAvailable;
    public GameObject g_CloseBtn;
	public GameObject g_donebtn;
    public GUITexture g_LeftScreen;
    public GUITexture g_RightScreen;
    /// <summary>
    /// Cached in Awake so ScreenCloseAnimation and ResetPopUpScreen can undo the alpha fade that
    /// ScreenOpenAnimation applies.
    /// </summary>
    Color g_PopUpBg_ActualColor;
	/// <summary>
	/// While false, OnSelectedEvent ignores taps and Update watches for Escape; it is false from
	/// the tap on WatchVideoBtn until the close animation ends or a video fails.
	/// </summary>
	private bool g_Popup_IsTouchEnabledFlag;
	
	//Text variables
	public GUIText g_TitleHead;
	public GUIText g_NextVideoTimerText;
	public GUIText g_WatchTrailerText;
	public GUIText g_RewardText;
	public GUIText g_OrText;
	public GUIText g_ClaimRewardText;
	public GUIText g_YouGotText;
	public GUIText g_GreatTimeText;
	public GUIText g_ThanksText;
	public GUIText g_AskGiftsFromFriendsText;
	public GUIText g_AskFriendsForGiftTex;
	public GUIText g_count;
	public GUIText g_NextTrailerText;
	private string[] g_GiftsList;
	
	
    public GameObject _Reward1;
    public GameObject _Reward2;
    public GameObject _Reward1Coin;
    public GameObject _Reward2GiftBox;
    public GameObject _ClaimReward;

		
    GameObject _WatchMan;
    /// <summary>
    /// Set once the claim screen has been reached for the current video, so Escape and video
    /// completion do not repeat the jump.
    /// </summary>
    bool m_bStopUpdate;
	string menuitemstring;
	string menuitemstring1;
	string menuitemstring2;
	/// <summary>
	/// Index into the category list shared by ShowRewardToCollect and GetRewardAfterVideo: 0 shirt,
	/// 1 cap, 2 glass, 3 scarf, 4 gift.
	/// </summary>
	int m_iCurrentCategory;
	/// <summary>
	/// One-based item number of the pending gift; GetRewardAfterVideo turns it into index
	/// m_icurrentItem-1.
	/// </summary>
	int m_icurrentItem;
	/// <summary>
	/// "Gift" or "Coin", chosen by RandomRewards; any value other than "Gift" pays coins.
	/// </summary>
	string m_sgiftType;
	int m_iRewardCoins;
	
	/// <summary>
	/// Target y scale for ScaleAnimation; SetBtnScale may change it to 1.1 on screens close to
	/// 16:9.
	/// </summary>
	float m_scaleFact = 1f;
    
	/// <summary>
	/// Unity runs Start after Awake and the first OnEnable, so the reset of TrailerCount here comes
	/// each time a component of this class starts, and the claim cycle counts from 0 for that
	/// instance.
	/// </summary>
	void Start() {
		
		PlayerPrefs.SetInt("TrailerCount",0);
		
		if(PlayerPrefs.GetInt ("OnFirstLaunch") == 0){
			
			PlayerPrefs.SetInt ("OnFirstLaunch",1);
			
			PlayerPrefs.SetInt("TrailerCount",0);
			PlayerPrefs.SetString("DAYONE",System.DateTime.Now.ToString());
		}
	}
	
    /// <summary>
    /// Aspect 1.7 to 1.8 (about 16:9) resizes both buttons; 1.82 and wider resizes only the close
    /// button. Values between 1.8 and 1.82 keep the scene scale.
    /// </summary>
    void Awake() {
        g_PopUpBg_ActualColor = g_PopUpBg.GetComponent<GUITexture>().color;
		if(Camera.main.aspect >= 1.7f && Camera.main.aspect <= 1.8f) {
			g_CloseBtn.transform.localScale = new Vector3 (0.1f, 0.15f);
			g_donebtn.transform.localScale = new Vector3 (0.09f, 0.15f);
		}
		
		if(Camera.main.aspect >= 1.82f) {
			g_CloseBtn.transform.localScale = new Vector3 (0.1f, 0.15f);
		}
    }
    /// <summary>
    /// _WatchMan is looked up here, and CloseBtn and ClaimReward depend on it, so they need an
    /// OnEnable to have run first. StopVideoAds is tested before RequestFriendEnable, so the
    /// countdown screen wins when both flags are 1. The final ChangeText also runs after the first
    /// branch, whose screen appears only later in ReceiverADs.
    /// </summary>
    void OnEnable() {
			
		_WatchMan = GameObject.Find("WatchMan");
			
        g_Popup_IsTouchEnabledFlag = true;
		
		if(PlayerPrefs.GetInt("StopVideoAds") == 0 && PlayerPrefs.GetInt("RequestFriendEnable") == 0){
			m_bStopUpdate = false;
        	ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.CheckVideoBeforeShowing,"1",ReceiverADs);
		}else if(PlayerPrefs.GetInt("StopVideoAds") == 1){
			_AfterAllFourVideos.SetActive(true);
			ChangeText();
			_WatchMan.GetComponent<VideoCallTimeManagerScr>().ResumeTimer();
		}else if(PlayerPrefs.GetInt("RequestFriendEnable") == 1){
			_AskFriendsScreen.SetActive(true);
			ChangeText();
			_ClaimRewardScreen.SetActive(false);
			_BeforeVideoScreen.SetActive(false);
			RandomRewards();
		}
		
		ChangeText();
    }
	
	
	/// <summary>
	/// A TrailerCount of 0 gives a coin reward and any other value gives a gift. Tracing one cycle:
	/// count 0 picks coins, and the claims at counts 1 to 3 each pick a gift.
	/// </summary>
	void RandomRewards(){
	
		int iCount = PlayerPrefs.GetInt("TrailerCount");
		
		if (iCount !=0)
		{
			Texture2D asset = ShowRewardToCollect();
			_ClaimReward.GetComponent<GUITexture>().texture = asset;
			
			// A gift reward always shows a count of one.
			g_count.GetComponent<GUIText>().text = ""+1+" ";
			m_sgiftType = "Gift";
			print ("Inside gift");
			
		}
		else
		{
			_ClaimReward.SetActive(true);
			// Unity's integer Random.Range excludes the maximum, so the amount runs from 50 to 99.
			m_iRewardCoins = UnityEngine.Random.Range(50,100);
			_ClaimReward.GetComponent<GUITexture>().texture = (Texture2D)Resources.Load("coin");
			g_count.GetComponent<GUIText>().text = ""+m_iRewardCoins+" ";
			// The coins are stored by GetRewardAfterVideo, when the reward is claimed.
			m_sgiftType = "Coin";
			print ("Inside coin");
		}
		
		
	}
	
	
    void Update() {
        // Escape acts only while a requested video runs (touch off), and m_bStopUpdate makes it act
        // once. Escape then jumps straight to the claim screen and plays the closing animation.
        if(Input.GetKey(KeyCode.Escape) && m_bStopUpdate==false && g_Popup_IsTouchEnabledFlag == false)
			{ 
				g_PopUpBg.transform.localPosition = new Vector3(0.5f,0.52f,25.1f);
				m_bStopUpdate = true;
				_BeforeVideoScreen.SetActive(false);
				_ClaimRewardScreen.SetActive(true);
				ChangeText();
				StartCoroutine(ScreenCloseAnimation(0.0f)); 
			}
			
    }
	
    /// <summary>
    /// The button sound plays before the touch check, so taps made while touch is off still make a
    /// sound.
    /// </summary>
    public override void OnSelectedEvent(GUIItem item) {
        SoundManagerCs.Instance.PlayButtonSound(1);
		if(g_Popup_IsTouchEnabledFlag == false) {
			return;
		}
        if(item.name == "WatchVideoBtn") {
			
			_BeforeVideoScreen.SetActive(false);
			m_bStopUpdate = false;
            StartCoroutine(ScreenOpenAnimation(0.0f));
            
            // Touch stays off during the opening animation and the ad request.
            // ScreenCloseAnimation, or Receiver2 on a failed video, turns it back on.
            g_Popup_IsTouchEnabledFlag = false;
            // The ad is requested after a fixed 4.25 s, not when ScreenOpenAnimation ends;
            // Receiver2 handles the result.
            StartCoroutine(StartAdsAfterScreenAnimation());
			
        } else if(item.name == "CloseBtn") {
           
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, string.Empty, null);
			
			// Unity destroys the object at the end of the frame, so the lines below still run on
			// this instance.
			MonoBehaviour.Destroy(gameObject);
            m_bStopUpdate = false;
			RewardsActualPositons();
			
			GameObject mainMenuObj = GameObject.Find("MainMenu");
			mainMenuObj.GetComponent<MainMenuScript>().makeTouchEnable();
			mainMenuObj.GetComponent<MainMenuScript>().checkVideoTrailorAvailabilty();
			_WatchMan.GetComponent<VideoCallTimeManagerScr>().SetDataBeforeQuit();
			
		} else if(item.name == "ClaimReward") {
			
			// The count is raised before the branches test it, so the first claim of a cycle sees
			// 1.
			PlayerPrefs.SetInt ("TrailerCount", PlayerPrefs.GetInt ("TrailerCount")+1);
			
			_ClaimReward.SetActive(false);
			// This branch must stay ahead of the == 3 test. It resets TrailerCount to 0 and sets
			// StopVideoAds through StartCountDown, which also stamps VideoTime, so the next OnEnable
			// shows the countdown screen instead of asking for a video.
			if(PlayerPrefs.GetInt("TrailerCount") % 4 == 0)
			{
				PlayerPrefs.SetInt("RequestFriendEnable",0);
				_ClaimRewardScreen.SetActive(false);
				_AfterAllFourVideos.SetActive(true);
				ChangeText();
				
				PlayerPrefs.SetInt("TrailerCount",0);

				_WatchMan.GetComponent<VideoCallTimeManagerScr>().StartCountDown();
				
				// GetRewardAfterVideo pays out the reward that the previous RandomRewards picked.
				// It reads m_sgiftType, m_iCurrentCategory, m_icurrentItem and m_iRewardCoins.
				GetRewardAfterVideo();
			}else if(PlayerPrefs.GetInt("TrailerCount") == 3){
				
				// Stays 1 until the fourth claim clears it, so a reopened popup goes straight to
				// the ask-friends screen.
				PlayerPrefs.SetInt("RequestFriendEnable",1);
				_AskFriendsScreen.SetActive(true);
				_ClaimRewardScreen.SetActive(false);
				_BeforeVideoScreen.SetActive(false);
				ChangeText();
				GetRewardAfterVideo();
				RandomRewards();
			}else{
				
				_ClaimRewardScreen.SetActive(false);
				_BeforeVideoScreen.SetActive(true);
				ChangeText();
				RewardsActualPositons();
				GetRewardAfterVideo();
				RandomRewards();
			}
		}else if(item.name == "AskFriendsButton"){
			Debug.Log("coming to ask friend");
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.AskFriends,"1",ReceiverADs);
			
		}
		
    }
	
	/// <summary>
	/// The reward has to match the last RandomRewards call, because that call sets m_sgiftType,
	/// m_iCurrentCategory, m_icurrentItem and m_iRewardCoins.
	/// </summary>
	void GetRewardAfterVideo(){
		
		if(m_sgiftType == "Gift")
		{
			string[] gift_array =  new string[]{"ShirtUsedBy","CapUsedBy","GlassUsedBy","ScarfUsedBy","GiftUsedBy" };
			// The order of gift_array must match the category numbers in ShowRewardToCollect, or
			// the wrong saved list gets the gift.
			string key = gift_array[m_iCurrentCategory];
			
			// The saved value is a comma-separated list of counts, one per item. With "0,2,1" and
			// m_icurrentItem 2, the second entry becomes 3 and "0,3,1" is written back.
			string value = PlayerPrefs.GetString (key);
			string[] applicableforAll = value.Split (','); 
			
			applicableforAll[m_icurrentItem-1] = ""+(int.Parse (applicableforAll[m_icurrentItem-1])+1);
			
			string valString= null;
			for (int i = 0; i < applicableforAll.Length ; i++)
			{
				// Entries are written back with a comma between them.
				valString =valString+(i > 0 ? "," : "")+applicableforAll[i];
			}
			PlayerPrefs.SetString (key,valString);
			
		}else
		{
			// SetCoin is called after the new total is saved, so the main menu can show it.
			PlayerPrefs.SetInt ("coin", PlayerPrefs.GetInt("coin")+m_iRewardCoins);
			GameObject mainMenu = GameObject.Find ("MainMenu");
			mainMenu.GetComponent<MainMenuScript>().SetCoin();
		}
		
	}
	

	/// <summary>
	/// Callback for both CheckVideoBeforeShowing and AskFriends. Result "true" moves forward to the
	/// watch-video screen; any other result shows the no-video screen or keeps the ask-friends
	/// screen. Other request types are ignored.
	/// </summary>
	void ReceiverADs(eEXTERNAL_REQ_TYPE eRequestType ,string strRequestedData,string result) {
        if(result == "true")
			{
	        	if(eRequestType == eEXTERNAL_REQ_TYPE.CheckVideoBeforeShowing)
					{
						print("video is available------$$$$$$$$");
		        		ResetPopUpScreen();
		        		_BeforeVideoScreen.SetActive(true);
						ChangeText();
			     	    g_CloseBtn.SetActive(true);
						RandomRewards();
					}
        		else 
					{
						if(eRequestType == eEXTERNAL_REQ_TYPE.AskFriends)
							{
								print("lnside friend request true");
								_AskFriendsScreen.SetActive(false);
				        		// RequestFriendEnable is left as it is here; only the fourth claim
				        		// clears it.
				        		_BeforeVideoScreen.SetActive(true);
								ChangeText();
							}
					} 
        	}else
			{
				if(eRequestType == eEXTERNAL_REQ_TYPE.CheckVideoBeforeShowing)
					{
						print("video is not  available------$$$$$$$$");
						_VideoNotAvailable.SetActive(true);
						ChangeText();
						
					}else
					{
						if(eRequestType == eEXTERNAL_REQ_TYPE.AskFriends)
						{
							_AskFriendsScreen.SetActive(true);
							ChangeText();
							_BeforeVideoScreen.SetActive(false);
							print("lnside friend request false");
						}
					}
			}
        	
    }
	
	 /// <summary>
	 /// Only ShowVideoAdds is handled; any other request type does nothing, whatever the result.
	 /// </summary>
	 void Receiver2(eEXTERNAL_REQ_TYPE eRequestType ,string strRequestedData,string result) {
        if(result == "true") {
            if(eRequestType == eEXTERNAL_REQ_TYPE.ShowVideoAdds) {
				print("Video Ads Closed");
				ActionAfterVideoCompletion();
            }
        } else if(eRequestType == eEXTERNAL_REQ_TYPE.ShowVideoAdds) {
			// A video that fails or is not finished shows the no-video screen and gives touch back.
			ResetPopUpScreen();
			_VideoNotAvailable.SetActive(true);
			ChangeText();
			g_Popup_IsTouchEnabledFlag = true;
		}
    }
	
	
    IEnumerator ScreenOpenAnimation(float l_delay) {
        // World size of the orthographic view: for example orthographicSize 5 on a 16:9 screen
        // gives height 10 and width about 17.8, so the loop runs until the x scale reaches about
        // 8.9.
        float m_fScreenHeight = Camera.main.orthographicSize*2;
        float m_fScreenWidth = m_fScreenHeight * Screen.width / Screen.height;
       
        float l_LeftScreenSlide = 0.0f;
        float l_RightScreenSlide = 0.0f;
        float l_FadeInTime = Time.time+1.1f;
        yield return new WaitForSeconds(l_delay);
        // The x and y scale grow by 2 per second. From a scale of 1 the 8.9 target of the example
        // takes about 3.9 s. The downward shift is per frame, so its total depends on the frame
        // rate.
        while(g_PopUpBg.transform.localScale.x < m_fScreenWidth/2) {
            g_PopUpBg.transform.localScale += new Vector3(2,2,0)*Time.deltaTime;
            g_PopUpBg.transform.localPosition += new Vector3(0,-0.0062f,0);
            // Alpha starts to fade 1.1 s after the coroutine starts, at 5 per second, so it is
            // gone within about 0.2 s.
            if(Time.time>l_FadeInTime)
				g_PopUpBg.GetComponent<GUITexture>().color -= new Color(0,0,0,5*Time.deltaTime);
            g_LeftScreen.pixelInset = new Rect(0.0f,0,l_LeftScreenSlide,0.0f);
            g_RightScreen.pixelInset = new Rect(0.0f,0,l_RightScreenSlide,0.0f);
            // The two side panels widen in opposite directions at 260 pixels per second.
            l_LeftScreenSlide -= 260*Time.deltaTime;
            l_RightScreenSlide += 260*Time.deltaTime;
            yield return null;
        }
    }
    IEnumerator StartAdsAfterScreenAnimation() {
        yield return new WaitForSeconds(4.25f);
        ExternalInterfaceHandler.Instance.SendRequest
				(eEXTERNAL_REQ_TYPE.ShowVideoAdds,"1",Receiver2);
    }
	
	/// <summary>
	/// Public so callers outside this class can end a video. It resets the background to the same
	/// position and scale that ResetPopUpScreen uses, so the close animation starts from a known
	/// state.
	/// </summary>
	public void ActionAfterVideoCompletion()
	{
		g_PopUpBg.transform.localPosition = new Vector3(0.5f,0.52f,25.1f);

		g_PopUpBg.transform.localScale = 	new Vector3(1,1.3f);
		
		m_bStopUpdate = true;
		_BeforeVideoScreen.SetActive(false);
		_ClaimRewardScreen.SetActive(true);
		
		ChangeText();
		StartCoroutine(ScreenCloseAnimation(0.0f)); 
	}
	
	
    IEnumerator ScreenCloseAnimation(float l_delay) {
        g_PopUpBg.GetComponent<GUITexture>().color = g_PopUpBg_ActualColor;
        // Panels start 119 pixels wide and shrink at 250 pixels per second, so the loop takes
        // about 0.48 s before touch comes back.
        g_LeftScreen.pixelInset = new Rect(0.0f,0,-119.0f,0.0f);
        g_RightScreen.pixelInset = new Rect(0.0f,0,119.0f,0.0f);
        float l_LeftScreenSlide = g_LeftScreen.pixelInset.width;
        float l_RightScreenSlide = g_RightScreen.pixelInset.width;
        // Touch goes off here too, so Escape and video completion both block input until the
        // panels have closed.
        g_Popup_IsTouchEnabledFlag = false;
		yield return new WaitForSeconds(l_delay);
        while(l_LeftScreenSlide <= 0) {
						l_LeftScreenSlide += 250*Time.deltaTime;
            l_RightScreenSlide -= 250*Time.deltaTime;
            g_LeftScreen.pixelInset = new Rect(0.0f,0,l_LeftScreenSlide,0.0f);
            g_RightScreen.pixelInset = new Rect(0.0f,0,l_RightScreenSlide,0.0f);
            yield return new WaitForSeconds(0.0f);
        }
		g_Popup_IsTouchEnabledFlag = true;
    }

    void GetOneFromTwoRewards(){
		// The integer Range(0, 2) yields 0 or 1, an even chance for each reward.
		int one_two = UnityEngine.Random.Range(0,2);
		if(one_two == 0) {
			_ClaimReward.guiTexture.texture = _Reward1.guiTexture.texture;
			// The PlayerPrefs count under the chosen key drops by one, for the reward shown.
			PlayerPrefs.SetInt(menuitemstring1,PlayerPrefs.GetInt(menuitemstring1)-1);
		}
		else{
			_ClaimReward.guiTexture.texture = _Reward2.guiTexture.texture;
			PlayerPrefs.SetInt(menuitemstring2,PlayerPrefs.GetInt(menuitemstring2)-1);
		}
		_ClaimReward.SetActive(true);
	}
	
	/// <summary>
	/// Puts the two reward images back at fixed positions on either side of the centre.
	/// </summary>
	void RewardsActualPositons(){
		_Reward1.transform.localPosition = new Vector3(-0.26f,-0.02f,28);
		_Reward2.transform.localPosition = new Vector3(0.26f,-0.02f,28);
	}
	
	/// <summary>
	/// Public so code outside this class can start a new cycle after the countdown. The fourth
	/// claim left TrailerCount at 0, so the RandomRewards call here then picks a coin reward.
	/// </summary>
	public void RestartTheTrailerFromBeg(){
		
		_AfterAllFourVideos.SetActive(false);
		m_bStopUpdate = false;
		ResetPopUpScreen();
		_BeforeVideoScreen.SetActive(true); 
		ChangeText();
		g_CloseBtn.SetActive(true);
		RandomRewards();
	}
	
	
	//gets the random reward to be displayed in watch trailer screen
	 public Texture2D ShowRewardToCollect()
	 {
					
		Texture2D asset = null;
		
		// Category count grows with level, so low levels only ever draw shirts or caps.
		int totalGiftToCheck = GetUnlockItems();
		
		int iCurrentCategory = UnityEngine.Random.Range(0, totalGiftToCheck);
		
		//stores the current category to edit the values under that after getting the value again
		m_iCurrentCategory = iCurrentCategory;
		
		int item = 0;
		
		// Each successful pick also shows the claim image, matching the coin branch of
		// RandomRewards.
		_ClaimReward.SetActive(true);
		
		UnityEngine.MonoBehaviour.print ("category--->  "+iCurrentCategory);
		
		if(iCurrentCategory == 0) {
			
			int iLevel = PlayerPrefs.GetInt("level");
			
			int totalUnlockedDress = GetComponent<DressScript>().TotalUnlockedDress(iLevel);
			// The upper bound is exclusive, so items run from 1 to totalUnlockedDress-1. The
			// number is used both in the resource path and, minus one, as the index
			// GetRewardAfterVideo updates.
			item = UnityEngine.Random.Range(1, totalUnlockedDress);
			string path = "Shirts/shirt_" + item;
			asset = Resources.Load(path) as Texture2D;
		} else if(iCurrentCategory == 1) {
			
			int iLevel = PlayerPrefs.GetInt("level");
			
			int totalUnlockedCap = GetComponent<CapScript>().TotalUnlockedCap (iLevel);
			item = UnityEngine.Random.Range(1, totalUnlockedCap);
			string path = "Caps/cap_" + item;
			asset = Resources.Load(path) as Texture2D;
		} else if(iCurrentCategory == 2) {
			
			int iLevel = PlayerPrefs.GetInt("level");
			
			int totalUnlockedGlass = GetComponent<GlassScript>().TotalUnlockedGlass (iLevel);
			item = UnityEngine.Random.Range(1, totalUnlockedGlass);
			string path = "Glasses/glass_" + item;
			asset = Resources.Load(path) as Texture2D;
		} else if(iCurrentCategory == 3) {
			
			int iLevel = PlayerPrefs.GetInt("level");
			
			int totalUnlockedGlass = GetComponent<ScarfScript>().TotalUnlockedScarf(iLevel);
			item = UnityEngine.Random.Range(1, totalUnlockedGlass);
			string path = "Scarfs/scarf_" + item;
			asset = Resources.Load(path) as Texture2D;
		} else if(iCurrentCategory == 4) {
			
			int iLevel = PlayerPrefs.GetInt("level");
			
			int totalUnlockedGlass = GetComponent<BallScript>().TotalUnlockedBall(iLevel);
			item = UnityEngine.Random.Range(1, totalUnlockedGlass);
			string path = "Gifts/gift_" + item;
			asset = Resources.Load(path) as Texture2D;
		}
		
		// Stays 0 if no category branch matched. The category is always below GetUnlockItems'
		// maximum of 5, so each value 0 to 4 has a branch.
		m_icurrentItem=item;
			
		return asset;
	}
	
	
	//Number of reward categories available at the player's level
	int GetUnlockItems()
	{
		// Level 0 or 1 gives 2 categories, 2 or 3 gives 3, 4 or 5 gives 4, and 6 or higher gives
		// all 5. For example level 3 unlocks shirts, caps and glasses.
		int item = 0;
		
		int iLevel = PlayerPrefs.GetInt("level");
		
		if(iLevel < 2) {
			
			item = 2;
			
		} else if(iLevel < 4) {
			
			item = 3;
			
		} else if(iLevel < 6) {
			
			item = 4;
			
		} else {
			
			item = 5;
			
		}
		
		return item;
	}
    void ResetPopUpScreen() {
		print(Vector3.one);
        g_PopUpBg.transform.localScale = Vector3.one;
		// The second assignment is the one that holds: a (1, 1.3, 1) scale, as
		// ActionAfterVideoCompletion also uses.
		g_PopUpBg.transform.localScale = new Vector3(1,1.3f,1);
        g_PopUpBg.GetComponent<GUITexture>().color = g_PopUpBg_ActualColor;
        // Zero-width insets hide both side panels until an animation widens them.
        g_LeftScreen.pixelInset = new Rect(0.0f,0,0,0.0f);
        g_RightScreen.pixelInset = new Rect(0.0f,0,0,0.0f);
    }
	
	IEnumerator ScaleAnimation() {
        // The step is fixed from the first frame's deltaTime. With deltaTime 0.02 the step is
        // 0.05, and x climbs from 0.1 past 1.05 in about 19 frames before snapping to the target
        // scale.
        float speed = 2.5f * Time.deltaTime;
		Vector3 originalScale = new Vector3(1.0f, m_scaleFact, transform.localScale.z);
        transform.localScale = new Vector3(0.1f, 0.1f, 1.0f);
        while((transform.localScale.x - originalScale.x) < speed) {
           Vector3 scale = gameObject.transform.localScale;
            // y grows 10% faster than x, so it reaches past m_scaleFact when that is 1.1.
            gameObject.transform.localScale = new Vector3(scale.x+speed, scale.y+speed*1.1f, 1f);
            yield return null;
        }
        transform.localScale = originalScale;
    }
	
	/// <summary>
	/// Builds a press effect on obj: shrink to 80%, grow to 120%, back to the starting scale, each
	/// over 0.08 s, then the callback. These are handed to a CSequence in that order.
	/// </summary>
	public void LevelPageBtnAnimation(GameObject obj) {
		Vector3	 originalScale = obj.transform.localScale;
		float time = 0.08f;
		
		
		CScaleTo scaleTo1 = gameObject.AddComponent<CScaleTo>();
		scaleTo1.actionWith(obj, new Vector3(originalScale.x * 0.8f, originalScale.y * 0.8f, originalScale.z * 1.0f), time);
		
        CScaleTo scaleTo2 = gameObject.AddComponent<CScaleTo>();
		scaleTo2.actionWith(obj, new Vector3(originalScale.x * 1.20f, originalScale.y * 1.2f, originalScale.z * 1.0f), time);
		
		CScaleTo scaleTo3 = gameObject.AddComponent<CScaleTo>();
		scaleTo3.actionWith(obj, new Vector3(originalScale.x * 1, originalScale.y * 1, originalScale.z * 1.0f), time);
		

		CCallFuncWithObj closeMenu = gameObject.AddComponent<CCallFuncWithObj>();
		closeMenu.actionWithCallBack(CallBack, obj);
		
		     
        CSequence sequence = gameObject.AddComponent<CSequence>();
        sequence.actionWithActions(scaleTo1,scaleTo2, scaleTo3, closeMenu);
        sequence.runAction();
    }
	
	private void CallBack(GameObject obj){
		
	}
	
	
	private void SetBtnScale()
	{
			// Only the three aspect ranges change m_scaleFact; any other ratio keeps its current
			// value.
			float r = (float)Screen.width/(float)Screen.height;
			if(r>1.7f && r < 1.8f) {
				m_scaleFact = 1.1f;
			} else if(r>1.45f && r < 1.55f) {
				m_scaleFact = 1.0f;
			} else if(r>1.3f && r < 1.4f) {
				m_scaleFact = 1.0f;
			}
	}
	
	
	//Text Change function.
	private void ChangeText(){
		
		string g_title = GameString.Instance.GetString("VideoAds.TitleHead");
		g_title = g_title.Replace("NEWLINE","\n");
		g_TitleHead.GetComponent<GUIText>().text = g_title;
		
		if(_BeforeVideoScreen.activeInHierarchy){
			
			string g_watch = GameString.Instance.GetString("VideoAds.WatchTrailerText");
			string g_reward = GameString.Instance.GetString("VideoAds.RewardText");
			string g_ortext = GameString.Instance.GetString("VideoAds.OrText");
		
			g_watch = g_watch.Replace("NEWLINE","\n");
			g_reward = g_reward.Replace("NEWLINE","\n");
			g_ortext = g_ortext.Replace("NEWLINE","\n");
			
			g_WatchTrailerText.GetComponent<GUIText>().text = g_watch;
			g_RewardText.GetComponent<GUIText>().text = g_reward;
			g_OrText.GetComponent<GUIText>().text = g_ortext;
		}else if(_ClaimRewardScreen.activeInHierarchy){
			
			string g_claim = GameString.Instance.GetString("VideoAds.ClaimRewardText");
			string g_yougot = GameString.Instance.GetString("VideoAds.YouGotText");
			string g_great = GameString.Instance.GetString("VideoAds.GreatTimeText");
			string g_thanks = GameString.Instance.GetString("VideoAds.ThanksText");
		
			g_claim = g_claim.Replace("NEWLINE","\n");
			g_yougot = g_yougot.Replace("NEWLINE","\n");
			g_great = g_great.Replace("NEWLINE","\n");
			g_thanks = g_thanks.Replace("NEWLINE","\n");
			
			g_ClaimRewardText.GetComponent<GUIText>().text = g_claim;
			g_YouGotText.GetComponent<GUIText>().text = g_yougot;
			g_GreatTimeText.GetComponent<GUIText>().text = g_great;
			g_ThanksText.GetComponent<GUIText>().text = g_thanks;
		}else if(_AskFriendsScreen.activeInHierarchy){
		
			string g_ask = GameString.Instance.GetString("VideoAds.AskGiftsFromFriendsText");
			string g_asktoofriends = GameString.Instance.GetString("VideoAds.AskFriendsForGiftText");
		
			g_ask = g_ask.Replace("NEWLINE","\n");
			g_asktoofriends = g_asktoofriends.Replace("NEWLINE","\n");
			
			g_AskGiftsFromFriendsText.GetComponent<GUIText>().text = g_ask;
			g_AskFriendsForGiftTex.GetComponent<GUIText>().text = g_asktoofriends;
		}else if(_AfterAllFourVideos.activeInHierarchy){
			
			string g_timer3Hours = GameString.Instance.GetString("VideoAds.AfterFourVideos");
			
			g_timer3Hours = g_timer3Hours.Replace("NEWLINE","\n");	
			
			g_NextVideoTimerText.GetComponent<GUIText>().text = g_timer3Hours;
			
		}else if(_VideoNotAvailable.activeInHierarchy){
			
			string g_novideotext = GameString.Instance.GetString("VideoAds.NextTrailerText");
			
			g_novideotext = g_novideotext.Replace("NEWLINE","\n");
			
			g_NextTrailerText.GetComponent<GUIText>().text = g_novideotext;
	
		}
	}
}
