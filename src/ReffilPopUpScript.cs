using UnityEngine;
using System.Collections;

/// <summary>
/// Refill pop-up: a tap on either refill button spends coins, any other tap dismisses it.
/// </summary>
public class ReffilPopUpScript : MonoBehaviour {
	
	Vector3 mv3_OriginalScale;
	
	GameObject _HittedObj;
	GameObject _ScrollManager;
	
	bool mbanimationEnable = false;			// if mouse was relesed from button
	
	
	public TextMesh _Cast;
	public TextMesh _CastAll;
	
	public GameObject _CoinPopUpPrefab;
	
	// Use this for initialization
	void Start () {
		
		
	}
	
	//manages the values to show into the text mesh
	public void SetCastValue(int cast , int castAll){
		// The scroller pop-up is looked up here, so SetCastValue must be called before any refill
		// can succeed.
		_ScrollManager = GameObject.Find("ScrollerPopUp");
		_Cast.text = cast.ToString();
		_CastAll.text = castAll.ToString();
		

	}
	
	// Update is called once per frame
	void Update () {
		
		
		HandleTouch();
	}
	
	
	//for taching the buttons 
	void HandleTouch ()
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		// When touch started 
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			if(Physics.Raycast(ray , out hit, float.PositiveInfinity) && hit.collider.gameObject)
			{
				
				if(hit.collider.gameObject.name=="ReffilBtn" || hit.collider.gameObject.name == "ReffilAllBtn" )
				{	
					_HittedObj = hit.collider.gameObject;
					mv3_OriginalScale = _HittedObj.transform.localScale;
					
					mbanimationEnable = true;
					
					//small a bit to get the animation
					_HittedObj.transform.localScale = mv3_OriginalScale * 0.8f;
					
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
				
				if(_HittedObj != null && hitObj != null && _HittedObj.name != hitObj.name)
				{
					mbanimationEnable  = false;
				}
				else
				{
					mbanimationEnable = true;
				}
			}
			else
			{
				mbanimationEnable = false;
			}
		}
		else if(Input.GetMouseButtonUp(0) && _HittedObj != null)
		{
			//reset the scale normal 
			_HittedObj.transform.localScale = mv3_OriginalScale;
			
			// Triggers only when release happens over the pressed button; _HittedObj is cleared
			// either way so the next release outside closes the pop-up.
			if(mbanimationEnable)
			{	
				SoundManagerCs.Instance.PlayButtonSound(1);
				
				mbanimationEnable = false;
				StartCoroutine(OnButtonClick(_HittedObj.name ));	
				
				
			}
				
			_HittedObj = null;
		}
		else if(Input.GetMouseButtonUp(0))
		{
			//if mouse up is unsuccessful destroy this popup
			if(_ScrollManager){
			_ScrollManager.GetComponent<ScrollerPopUpManagerScript>().OnReffilSucceeded(string.Empty , false);
			}
			Destroy (gameObject);
		}
	}
		
	
	//depending upon the button the callback is sent
	IEnumerator OnButtonClick(string btnName)
	{
		// The button sound also plays in HandleTouch, so a click plays it twice.
		SoundManagerCs.Instance.PlayButtonSound(1);
		float delay = 0.2f;
		yield return new WaitForSeconds(delay);
		if(btnName == "ReffilBtn"){
			CheckCoinConditionForReffil(btnName);
		}else if(btnName == "ReffilAllBtn"){
			CheckCoinConditionForReffil(btnName);
		}		
		
	}
	
	
	//check if there are enough coins then reff
	void CheckCoinConditionForReffil(string btnName){
		
		int cnsumedCoin = 0;
		
		int currentNCoin = PlayerPrefs.GetInt("coin");
		
		//if the actual uncoin which is consumed to get the cap
		if(btnName == "ReffilBtn"){
			// The price is read back from the displayed text, so that text must stay a plain
			// integer.
			cnsumedCoin = int.Parse(_Cast.text);
			
			//if current coin have enuf coins 
			if(cnsumedCoin<=currentNCoin){
				// Coins are deducted only when the scroller pop-up exists; without it nothing is
				// spent or reported.
				if(_ScrollManager){
					PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") - cnsumedCoin);
					_ScrollManager.GetComponent<ScrollerPopUpManagerScript>().OnReffilSucceeded("ReffilSucceeded" , true);
				}
			}else{
				// Not enough coins opens the purchase pop-up, and this pop-up still closes.
				Instantiate(_CoinPopUpPrefab);
			}
				
	
		}else if(btnName == "ReffilAllBtn"){
			cnsumedCoin = int.Parse(_CastAll.text);
			//if current coin have enuf coins 
			if(cnsumedCoin<=currentNCoin){
				if(_ScrollManager){
					PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") - cnsumedCoin);
					_ScrollManager.GetComponent<ScrollerPopUpManagerScript>().OnReffilSucceeded("ReffilAllSucceeded",true);
				}
			}else{
				Instantiate(_CoinPopUpPrefab);
			}
		}
		
		Destroy(gameObject);
	}
}
