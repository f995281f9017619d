/*
 * Runs the order popup, a panel of six order slots. OnOrderCompleted refreshes the slots from
 * PlayerPrefs flags, selects the first slot and starts ScaleAnimation. ScaleAnimation grows the
 * panel into view and then turns on touch handling. While the panel is active, Update polls the
 * mouse. A press shrinks the touched button, and the release restores it and passes the button
 * name to OnButtonClick, which runs Play, Delete, SpeedUp, Close or slot selection. The touched
 * object, its saved scale and the armed flag carry over between frames, and _SelectedPet and
 * m_iselectedPetId are kept pointing at the same slot.
 */
using UnityEngine;
using System;
using System.Collections;

public class OrderManagerScript : MonoBehaviour {
	
	/// <summary>
	/// Slot i is order number i+1 and the button named OrderObj(i+1). Loops bounded by
	/// m_iTotalOrderToShow assume the array has at least that many entries.
	/// </summary>
	public GameObject[]		OrderArray = new GameObject[6];
	public GameObject 		_PopupBg;
	public GameObject		_GamePlayScreen;
	public GameObject 		_MainMenuScreen;	
	public GameObject		_ReferenceBase;
	public GameObject		_CoinPopUpPrefab;
	
	GameObject				_HittedObj;
	GameObject				_SelectedPet;
	GameObject				_TutorialCharacter;
	
	public TextMesh			Title;
	
	
	int						m_iTotalOrderToShow = 6;
	
	Vector3					mv3_OriginalScale;
	bool					mbanimationEnable = false;
	bool					m_bOrderScreenActive =false;
	
	float					mf_Scalefactor;
	int 					m_iselectedPetId;
	
	/// <summary>
	/// Only objects with these names get press feedback and scale restoring. Any other hit object
	/// can still reach OnButtonClick on release, but it matches no branch there.
	/// </summary>
	string[]				BtnNameArray = new string[] 
	{"SpeedUpBtn","CloseBtn","PlayBtn","DeleteBtn","OrderObj1",
		"OrderObj2","OrderObj3","OrderObj4","OrderObj5","OrderObj6"};

	/// <summary>
	/// Stops the not-enough-coins popup from being created twice. It is cleared by OnEnable, by any
	/// button other than SpeedUp, and by SetCoinPurchaseCallEnable.
	/// </summary>
	bool					m_bCoinPopUpCalled;
	


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Touch is handled only after ScaleAnimation finishes, and stops when Play or Close hides
		// the panel.
		if(m_bOrderScreenActive){
			HandleTouch();
		}
	}
	
	void OnEnable(){
		m_bCoinPopUpCalled = false;
		Title.text = GameString.Instance.GetString("Orders.Title");
	}
	
	public void SetScalefactor(float scalefactor){
		mf_Scalefactor = scalefactor;
	}
	
	IEnumerator ScaleAnimation()
	{
		// The speed is taken once from the first frame's deltaTime, so each frame adds the same
		// amount.
		float speed			= 3.0f*Time.deltaTime;
		
		Vector3 originalScale = new Vector3(1.0f,1.0f,1.0f)*PlayerPrefs.GetFloat("ScaleFacter");
		gameObject.transform.localScale = new Vector3(0.1f,0.1f,1.0f);
		
		// Growth runs until x passes the target by at least speed, and the scale is then snapped
		// to the target. For example, with target 1.0 and speed 0.05, the scale climbs from 0.1 in
		// 0.05 steps to about 1.05, then is set to 1.0.
		while((gameObject.transform.localScale.x-originalScale.x) < speed ){
			Vector3 scale = this.gameObject.transform.localScale;
				
			this.gameObject.transform.localScale = new Vector3(scale.x+speed,scale.y+speed,1.0f);
			
			yield return null;
		}
		
	
		m_bOrderScreenActive=true;
		this.gameObject.transform.localScale = originalScale;
		// In the tutorial, every slot is moved to z -5 before the instruction is shown. The info
		// script's static instance is set in its own Start, so it may still be null here.
		if(PlayerPrefs.GetInt("TutorialActive")==1){
				foreach(GameObject orderObj	in OrderArray){
					Vector3 pos = orderObj.transform.localPosition;
					orderObj.transform.localPosition = new Vector3(pos.x,pos.y,-5.0f);
				}	
			if(OrderInfoScript.OrderInfoScriptIns!=null)
				OrderInfoScript.OrderInfoScriptIns.CallTutorial();
		}
		
	}
	
	
	/// <summary>
	/// Order completed fill the Completed order object with text and pet
	/// </summary>
	public void OnOrderCompleted(){
		
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads,string.Empty,null);
		
		// The level-complete flag refreshes every slot. Otherwise only the flagged slots are
		// refreshed; for example, isOrder4Completed=1 refreshes OrderArray[3] with number 4. Each
		// flag is reset so it is handled only once.
		if(PlayerPrefs.GetInt("isLevelCompleted")==1){
			PlayerPrefs.SetInt("isLevelCompleted",0);
			SetOrdersDetails();
		}else{
			for(int i = 1 ; i < m_iTotalOrderToShow+1 ;i++){
				if(PlayerPrefs.GetInt("isOrder"+i+"Completed")==1){
					PlayerPrefs.SetInt("isOrder"+i+"Completed",0);
					OrderArray[i-1].GetComponent<OrderScript>().SetOrderDetails(i);	
				}
			}
		}
		// The selection goes back to slot one, id 1, before the panel animates in.
		_SelectedPet = OrderArray[0];
		m_iselectedPetId = 1;
		PlaceOrder();
		LoadSelectedObjectInfo();
		
		StartCoroutine(ScaleAnimation());
		
	}
	
	void SetOrdersDetails()
	{
		for(int i = 0 ; i < m_iTotalOrderToShow ;i++){
			OrderArray[i].GetComponent<OrderScript>().SetOrderDetails(i+1);
		}
	}
	
	/// <summary>
	/// Places the order.
	/// </summary>
	void PlaceOrder()
	{
		for(int i = 0 ; i <  OrderArray.Length; i++){
			OrderArray[i].GetComponent<OrderScript>().PlaceOrder(i+1);
		}
		_SelectedPet = OrderArray[0];
		LoadSelectedObjectInfo();
	}
	
	/// <summary>
	/// Loads the selected object info.
	/// </summary>
	void LoadSelectedObjectInfo()
	{
		// Only the selected slot gets true, and null entries are skipped.
		for(int i = 0 ; i < OrderArray.Length ; i++)
		{
			if((OrderArray[i] != null)) {
				if(_SelectedPet == OrderArray[i]){
					_SelectedPet.GetComponent<OrderScript>().LoadSelectedObjectInfo(true);
				}else{
					OrderArray[i].GetComponent<OrderScript>().LoadSelectedObjectInfo(false);
				}
			}
		}			
	}
	
	/// <summary>
	/// Handles the touch.
	/// </summary>
	void HandleTouch(){
		
		// OrderTransparentBg arms a click without shrinking. Listed buttons shrink to 95%. Slots
		// tagged 1 to 6 shrink their parent instead, so the whole slot reacts, and the release
		// restores the scale from mv3_OriginalScale.
		if(Input.GetMouseButtonDown(0)){
			Ray ray= Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			
			if(Physics.Raycast(ray,out hit,Mathf.Infinity)) {
				if(hit.collider.gameObject != null) {
					_HittedObj = hit.collider.gameObject;
					
					print("hitted object name"+_HittedObj.name);
					
					if(_HittedObj.name == "OrderTransparentBg"){
						_HittedObj = hit.collider.gameObject;
						mv3_OriginalScale = _HittedObj.transform.localScale;
						mbanimationEnable = true;
					}
					
					foreach(string btnName in BtnNameArray){
						if(btnName == _HittedObj.name ){
							mv3_OriginalScale = _HittedObj.transform.localScale;
							mbanimationEnable = true;
							
							
							if(_HittedObj.tag == "1" || _HittedObj.tag == "2" || _HittedObj.tag == "3" || _HittedObj.tag == "4" || _HittedObj.tag == "5" || _HittedObj.tag == "6" )
							{
								mv3_OriginalScale = _HittedObj.transform.parent.localScale;
								_HittedObj.transform.parent.localScale = mv3_OriginalScale * 0.95f;
							}
							else
							{
								_HittedObj.transform.localScale = mv3_OriginalScale * 0.95f;
							}
						}
					}
				}
			}
		}
		
		// GetMouseButton is also true on the press frame, so this check runs then too. Dragging
		// onto an object with a different name disarms the click, and returning to the same name
		// rearms it. A ray that hits nothing leaves the flag as it was.
		if( Input.GetMouseButton(0)) {
			
			Ray ray= Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			
			if(Physics.Raycast(ray,out hit,Mathf.Infinity)) {
				
				GameObject _CurrentSelectedObj = (GameObject)hit.collider.gameObject;
				
				//check the hitted object and which slected object
				if(_HittedObj!=null && _CurrentSelectedObj != null && _HittedObj.name!=_CurrentSelectedObj.name){
					mbanimationEnable = false;
				}else{
					mbanimationEnable = true;
				}
			}
		}else if(Input.GetMouseButtonUp(0)){
			
			//check the hitted object and which slected object
			if(_HittedObj!=null){
				// A release on OrderPopupBg is ignored. Otherwise the scale is restored (the
				// parent's for tagged slots), and if the click is still armed, a sound plays
				// (except for the backdrop) and the click is dispatched.
				if(_HittedObj.name != "OrderPopupBg"){
					
					
					if(_HittedObj.tag == "1" || _HittedObj.tag == "2" || _HittedObj.tag == "3" || _HittedObj.tag == "4" || _HittedObj.tag == "5" || _HittedObj.tag == "6" )
					{
						foreach(string btnName in BtnNameArray){
							if(btnName == _HittedObj.name ){
								_HittedObj.transform.parent.localScale = mv3_OriginalScale;
							}
						}	
					}
					else
					{
						foreach(string btnName in BtnNameArray){
							if(btnName == _HittedObj.name ){
								_HittedObj.transform.localScale = mv3_OriginalScale;
							}
						}
					}
					
					if(mbanimationEnable){
						if(_HittedObj.name != "OrderTransparentBg")	
							SoundManagerCs.Instance.PlayButtonSound(1);
						mbanimationEnable = false;
						
						StartCoroutine(OnButtonClick(_HittedObj.name));
					}
					
					
				}
				
			}
		}
	}
	
	#region TUTORIAL_CALLING
	/// <summary>
	/// Reached through OrderInfoScript.HelpCallBack once the tutorial instruction ends. It acts as
	/// a Play press, and it runs with no delay because the tutorial flag is set.
	/// </summary>
	public void TutorialCallBack(){
		StartCoroutine(OnButtonClick("PlayBtn"));
	}
	#endregion
	
	/// <summary>
	/// Calls the respective button operations
	/// </summary>
	/// <param name='btnName'>
	/// Button name.
	/// </param>
	IEnumerator OnButtonClick(string btnName){
		print("btnName-->"+btnName);
		
		if(btnName != "SpeedUpBtn")
			m_bCoinPopUpCalled = false;
		
		float delay = 0.2f;
		
		// Tapping the transparent backdrop counts as Close with no wait. The tutorial also removes
		// the usual 0.2 second delay.
		if(btnName == "OrderTransparentBg"){
			btnName = "CloseBtn";
			delay	= 0.0f;
		}
		
		if(PlayerPrefs.GetInt("TutorialActive")==1){
			delay = 0.0f;
		}
		
		yield return new WaitForSeconds(delay);
		
		// Play stamps QuitTime, turns touch off, swaps the screens, and loads the character at tag
		// minus one; tag "3" gives index 2, so the tag must parse as an integer.
		if(btnName == "PlayBtn"){
			PlayerPrefs.SetString("QuitTime",DateTime.Now.ToString());
			m_bOrderScreenActive =false;
			
			this.gameObject.SetActive(false);
			_MainMenuScreen.SetActive(false);
			_GamePlayScreen.SetActive(true);
			_GamePlayScreen.GetComponent<GamePlayManagerScript>().SetScalefactor(mf_Scalefactor);
			_SelectedPet.GetComponent<OrderScript>().LoadCharacterOnGamePlayArea(int.Parse(_SelectedPet.tag)-1);
			_GamePlayScreen.GetComponent<GamePlayManagerScript>().LoadCharacterOnScreenInGameArea(int.Parse(_SelectedPet.tag)-1);
		}else if(btnName == "DeleteBtn"){
			PlayerPrefs.SetInt("DeletedOrderCount", PlayerPrefs.GetInt("DeletedOrderCount")+1);
			_SelectedPet.GetComponent<OrderScript>().DeleteOrderInfo();
			// Achievements go out at 10, 25 and 50 deletions. The stage counter makes sure each
			// one is sent once and only in order; reaching 25 while still at stage 0 sends
			// nothing.
			if(PlayerPrefs.GetInt("DeletedOrderCount") == 10 && PlayerPrefs.GetInt("DeletedOrderAchievedCount") == 0) {
				PlayerPrefs.SetInt("DeletedOrderAchievedCount",1);
				GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement, "ACHIEVEMENT_ID_DELETE_ORDERS_1", null, 0);
			} else if(PlayerPrefs.GetInt("DeletedOrderCount") == 25 && PlayerPrefs.GetInt("DeletedOrderAchievedCount") == 1) {
				PlayerPrefs.SetInt("DeletedOrderAchievedCount",2);
				GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement, "ACHIEVEMENT_ID_DELETE_ORDERS_2", null, 0);
			} else if(PlayerPrefs.GetInt("DeletedOrderCount") == 50 && PlayerPrefs.GetInt("DeletedOrderAchievedCount") == 2) {
				PlayerPrefs.SetInt("DeletedOrderAchievedCount",3);
				GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement, "ACHIEVEMENT_ID_DELETE_ORDERS_3", null, 0);
			}
			
		}else if(btnName == "SpeedUpBtn"){
			
			// The key is per order; id 3 gives RemainTimeFor3. With 100 or more coins, 100 are
			// spent, the timer is zeroed and the coin display on the active screen is refreshed.
			// With fewer, the coin popup is shown once.
			string timeStr = "RemainTimeFor"+m_iselectedPetId;
			
			if(PlayerPrefs.GetInt("coin") >= 100){
				_SelectedPet.GetComponent<OrderScript>().InstantiateTimer(timeStr,0);
				PlayerPrefs.SetInt("coin",PlayerPrefs.GetInt("coin")-100);	
				PlayerPrefs.SetInt(timeStr , 0);
				
				
				if(_MainMenuScreen.activeSelf){
					_MainMenuScreen.GetComponent<MainMenuScript>().SetCoin();
				}else if(_GamePlayScreen.activeSelf){
					_GamePlayScreen.GetComponent<GamePlayManagerScript>().SetCoinValue();
				}
			}else{
				if(!m_bCoinPopUpCalled){
					m_bCoinPopUpCalled = true;
					Instantiate(_CoinPopUpPrefab);
				}
			}
		}else if(btnName == "CloseBtn"){
			PlayerPrefs.SetString("QuitTime",DateTime.Now.ToString());
			m_bOrderScreenActive =false;
			this.gameObject.SetActive(false);
			
			if(_GamePlayScreen.activeSelf){
				// Close during gameplay reloads the character unless the slot's texture is named
				// clock. From the main menu, Close turns the menu's touch back on.
				if(_SelectedPet.renderer.material.mainTexture.name!="clock"){
					_GamePlayScreen.GetComponent<GamePlayManagerScript>().SetScalefactor(mf_Scalefactor);
					_SelectedPet.GetComponent<OrderScript>().LoadCharacterOnGamePlayArea(int.Parse(_SelectedPet.tag)-1);
					_GamePlayScreen.GetComponent<GamePlayManagerScript>().LoadCharacterOnScreenInGameArea(int.Parse(_SelectedPet.tag)-1);		
				}
			}else if(_MainMenuScreen.activeSelf){
				_MainMenuScreen.GetComponent<MainMenuScript>().SetTouchActive();	
			}
		}
		else{
			// OrderObj(i+1) selects OrderArray[i] and sets the id to match. The parent animation
			// starts only if it is not already running.
			for(int i = 0 ; i < OrderArray.Length;i++){
				if(btnName == "OrderObj"+(i+1)){
					print("order clicked");
					_SelectedPet = OrderArray[i];
					m_iselectedPetId = i+1;
					LoadSelectedObjectInfo();
					if(!_SelectedPet.GetComponent<OrderScript>().getAnimStatus()){ //prevent reanimate on same object
						_SelectedPet.GetComponent<OrderScript>().StartCoroutine("AnimateOrderObject",_SelectedPet.transform.parent.gameObject);
					}
				}
			}
		}
		
		print("in last statements");
	}

	public void SetCoinPurchaseCallEnable(){
		m_bCoinPopUpCalled = false;
	}
	
	/// <summary>
	/// Returns the 1-based slot number, which is also the suffix of the RemainTimeFor key.
	/// </summary>
	public int GetSelectedOrderId(){
		return m_iselectedPetId;	
	}	

}
