using UnityEngine;
using System.Collections;

//This script is used to handle the events after continue a level is pressed in the pop up

public class LeveLUpPopUpScript : MonoBehaviour {
	
	public TextMesh _LevelText;
	public TextMesh _Title	;
	public TextMesh _CongratsText ;
	public TextMesh _levelReachMsg;
	public TextMesh AchievementText;
	
	GameObject _HittedObj;
	
	Vector3 mv3_OriginalScale;
	bool mbanimationEnable = false;			// if mouse was relesed from button
	
	// Use this for initialization
	void Start () {

		// if the level is in any of the number below send request to google analytics
		int[] levelArray = {1,2,3,5,6,8,12,17,23,30};
		
		// Only the listed levels send an analytics event; 30 is sent with a different label.
		for(int i=0; i<levelArray.Length; i++)
		{
			if(PlayerPrefs.GetInt("level") == levelArray[i])
			{
				string levelVal = "Level"+levelArray[i];
				
				// except 30 not to send request on each level user reaches after 30 level
				if(levelArray[i] == 30)
				{
					levelVal = "LevelAbove : "+levelArray[i];
				}
				
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalytics, levelVal, null);
			}
		}
		
		// Banner ads are hidden while this pop-up is open.
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
		
		_LevelText.text = PlayerPrefs.GetInt("level").ToString();
		
		//set language settings
		SetLanguageText();
		
		StartCoroutine(ScaleAnimation());
	}
	
	
	//do appering scaling animation
	IEnumerator ScaleAnimation()
	{
		// The step is fixed from the first frame's delta time, so the grow speed does not follow
		// later frame rate changes.
		float scaleSpeed = 2 * Time.deltaTime;
		
		gameObject.transform.localScale = new Vector3(0.1f, 0.1f, 1.0f);
		// Grows from 0.1 until x passes 1 by at least one step, then snaps to exactly 1 below.
		while(gameObject.transform.localScale.x - 1.0f < scaleSpeed)
		{
			Vector3 tempScale = gameObject.transform.localScale;
			gameObject.transform.localScale = new Vector3(tempScale.x + scaleSpeed, tempScale.y + scaleSpeed, 1.0f);
			yield return null;
		}
		

		gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
	}
	
	// Update is called once per frame
	void Update () {
	
		HandleTouch();
		
	}
	
	//handle the touch to control the buttons 
	void HandleTouch()
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			if(Physics.Raycast(ray , out hit, float.PositiveInfinity) && hit.collider.gameObject)
			{
				
				print("hit.collider.gameObject.name" + hit.collider.gameObject.name);
				// Both the Done button and the transparent background close the pop-up; only the
				// button gets the press shrink.
				if(hit.collider.gameObject.name=="DoneBtn" || hit.collider.gameObject.name == "OrderTransparentBg")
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
		
		// If is still pressed and dragging
		if(Input.GetMouseButton(0))
		{
			RaycastHit hit;
			if(Physics.Raycast(ray , out hit, float.PositiveInfinity))
			{
				GameObject hitObj = hit.collider.gameObject;
				
				// Dragging off the pressed object cancels the click; sliding back onto an object
				// of the same name re-arms it.
				if(_HittedObj != null && hitObj != null && _HittedObj.name != hitObj.name)
				{
					mbanimationEnable  = false;
				}
				else
				{
					mbanimationEnable = true;
				}
			}
		}
		else if(Input.GetMouseButtonUp(0) && _HittedObj != null)
		{
			print ("mouse released");
			
			
			if(_HittedObj.name == "DoneBtn" || _HittedObj.name == "OrderTransparentBg")
			{
				if(_HittedObj.name != "OrderTransparentBg")
				{
					_HittedObj.transform.localScale = mv3_OriginalScale;
				}
			}
			
			
			// A click fires only if the release happens while still over the pressed object.
			if(mbanimationEnable)
			{	
				if(_HittedObj.name != "OrderTransparentBg")
				SoundManagerCs.Instance.PlayButtonSound(1);
				
				mbanimationEnable =  false;
				StartCoroutine(OnButtonClick(_HittedObj.name ));	
			}
		}
		
	}
	
	
	//close this pop up and activate the game
	IEnumerator OnButtonClick(string btnName)
	{
		// The button waits 0.2 s so its press animation and sound play; a background tap closes at
		// once.
		float delay = 0.2f;
		if(btnName == "OrderTransparentBg")
			delay = 0.0f;
		
		yield return new WaitForSeconds(delay);
		
		//find the object and activate the game
		GameObject obj = GameObject.Find("GamePlayScreen");
		if (obj)
		{
			// Play resumes by starting the game screen's coroutine and re-enabling touch before
			// this pop-up is destroyed.
			obj.GetComponent<GamePlayManagerScript>().StartCoroutine("RootToOrderPage", 0.0f);
					
			//activate the touch
			obj.GetComponent<GamePlayManagerScript>().SetTouchActive();
		}
			
		//destroy the pop up game object
		Destroy(gameObject);
	}
	
	
	// To get the string for respective tag
	void SetLanguageText()
	{
		_Title.text = GameString.Instance.GetString("LevelUp.Title");
		_CongratsText.text = GameString.Instance.GetString("LevelUp.CongText");
		_levelReachMsg.text = GameString.Instance.GetString("LevelUp.LevelReachMsg");
		
		AchievementText.text = GameString.Instance.GetString("LevelUp.AchievementText");
	}
}
