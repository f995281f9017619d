/*
 * Builds a scrolling pop-up list of decorating items for one category, lets the player drag it,
 * and applies a tapped item's texture to the character. CreateItemsOnCategarySelect must run
 * first, because it fills ApplyingItemArray, the remaining-use counts in m_arrayTotalUse and the
 * scroll limit, and HandleTouch, ScrollItems, ChangeTexture and the refill code all read these.
 * Use counts are kept in PlayerPrefs as one comma-separated string per category. Applying an item
 * lowers its count, and a count of "0" opens a refill pop-up whose result comes back through
 * OnReffilSucceeded. After each apply, CheckStarRateOfDecorate compares the texture with the order
 * and passes a star rating to StarRateInfoScript.
 */
using UnityEngine;
using System.Collections;

public class ScrollerPopUpManagerScript : MonoBehaviour {

	public GameObject _DecoratingItemPrefab;
	public GameObject _PopUpBase;
	public GameObject _ReffilPopUpPrefab;
	public GameObject _GameManager;
	
	/// <summary>
	/// Rows in list order, so index i shows texture id i+1. The array is replaced each time a
	/// category is built.
	/// </summary>
	private GameObject[] ApplyingItemArray = new GameObject[10];
    private Vector3 m_v3Point1;
    private Vector3 m_v3Point2;
    private GameObject _HittedObj;
	
	/// <summary>
	/// The total is the farthest the rows may move up. The current value is how far they have
	/// moved, and ScrollItems keeps it between 0 and the total.
	/// </summary>
	private float m_fScrollerTotalLength;
    private float m_fScrollerCurrentLenght;
	private float time;
	private float dist;
	private int m_iUnlockedItem;
    /// <summary>
    /// The 1-based texture id of the item last applied. 0 means none is applied, so a tap on any
    /// item counts as a change.
    /// </summary>
    private int m_iSelectedTextureId;
    private Vector3 mv3MouseDownPos;
    private Vector3 mv3MouseUpPos;
	
	private GameObject m_Charactermanager;
	private string 	m_sObjectSelected;
	/// <summary>
	/// Remaining uses as strings, indexed by texture id minus one.
	/// </summary>
	private string[] m_arrayTotalUse;
	private Vector3 mv3_OriginalScale;
	private bool mbanimationEnable;
	/// <summary>
	/// Set on press and cleared on release, so a new press cannot begin until the button comes up.
	/// </summary>
	private bool 	m_bBtnPressed = false;
	private int 	m_iTutorialCounter = 0;

	void Start() {
	}

	void OnEnable() {
	}

	public void PlayTutorial(string tagVal,int indexVal) {
		StartCoroutine(callTutorial(tagVal,indexVal));
	}

	/// <summary>
	/// Waits half a second, then takes the order string: a fixed one for tutorial loops 0 to 2,
	/// otherwise the stored order tagVal. The entry at indexId is a 1-based texture id. For
	/// example, loop 0 with indexId 2 gives "2", so the arrow points at the "Item" child of
	/// ApplyingItemArray[1], and PopUpCallBack later applies texture 2.
	/// </summary>
	IEnumerator callTutorial(string tagVal,int indexId) {
		yield return new WaitForSeconds(0.5f); 
		print("in item select-->"+tagVal);
		string text=null;

		if(PlayerPrefs.GetInt("TutorialActive") == 1 && PlayerPrefs.GetInt("TutorialLoop") == 0)
		{
			text = "1,1,2,0,0,0";
		}
		else if(PlayerPrefs.GetInt("TutorialActive") == 1 && PlayerPrefs.GetInt("TutorialLoop") == 1)
		{
			text = "1,2,1,0,0,0";
		}
		else if(PlayerPrefs.GetInt("TutorialActive") == 1 && PlayerPrefs.GetInt("TutorialLoop") == 2)
		{
			text = "1,1,1,0,0,0";
		}
		else
		{
			text = PlayerPrefs.GetString("DataOfOrder"+tagVal);
		}
		string[] result = text.Split(',');
		m_iSelectedTextureId = int.Parse(result[indexId]);

		GameObject obj = ApplyingItemArray[int.Parse(result[indexId])-1];
		obj = obj.transform.FindChild("Item").gameObject;

		text = GameString.Instance.GetString("Tutorial.Msg5");
		// The localized text marks line breaks with NEWLINE tokens, which are swapped for real
		// newlines here.
		text = text.Replace("NEWLINE","\n");
		HelpManager.sharedManager.showInstructionWithArrow(text, 
		                                                   instructionDirection.Right, obj, null, 
		                                                   new HelpManager.HelpManagerCallBack(PopUpCallBack));

	}

	/// <summary>
	/// Applies the texture that callTutorial picked, then starts the tutorial continuation
	/// coroutine on GamePlayManagerScript by name.
	/// </summary>
	void PopUpCallBack() {
		ChangeTexture(m_iSelectedTextureId);
		_GameManager.GetComponent<GamePlayManagerScript>().StartCoroutine("CallBackFromScrollPopUpInTutorialMode");

	}


	void Update () {

        // Input is ignored while a refill or coin purchase pop-up exists (found by clone name), so
        // taps on those pop-ups never scroll or select the rows beneath.
        if (GameObject.Find("ReffilPopUp(Clone)") == null && GameObject.Find("CoinPurchasePopUp(Clone)") == null)
        {
            HandleTouch();
        }
	}
	
	/// <summary>
	/// CheckForDeletion must run before ApplyingItemArray is replaced, because it walks the old
	/// array to destroy the previous rows.
	/// </summary>
	public void CreateItemsOnCategarySelect(GameObject characterManger,string objName, int totalItem, int ToatlUnlockedItem) {

        CheckForDeletion();
		
		m_Charactermanager = characterManger;
		m_sObjectSelected = objName;
		m_iSelectedTextureId = 0;

        m_iUnlockedItem = ToatlUnlockedItem;

		ApplyingItemArray = new GameObject[totalItem];
        Vector3 tempPopUpBase = _PopUpBase.transform.localPosition;
        // Rows start at local y 0.24 and step down by 3.3 times the scaled row height. For
        // example, a scaled height of 0.2 gives 0.24, -0.42, -1.08 and so on.
        float point =0.24f;
		string temp = GetNumberOfUseOfParticularItem (objName);
		m_arrayTotalUse = new string[totalItem];
		// The split result replaces the array allocated above, so its length follows the stored
		// string rather than totalItem.
		m_arrayTotalUse = temp.Split(',');
		for (int counter = 0; counter < totalItem; counter++) {
			GameObject TempObj  = (GameObject)Instantiate(_DecoratingItemPrefab);
			TempObj.transform.parent = _PopUpBase.transform;		
			TempObj.transform.localScale = TempObj.transform.localScale*PlayerPrefs.GetFloat("ScaleFacter");
			TempObj.transform.localPosition = new Vector3(0,point - counter*TempObj.transform.localScale.y*3*1.1f,tempPopUpBase.z-0.01f);
			ApplyingItemArray[counter] = TempObj;
			AssignTexture(objName,TempObj,counter+1,m_arrayTotalUse[counter]);
		}

        // The limit is the world distance from the first row down to the third-from-last, so
        // scrolling stops once that row reaches the first row's start height. When the scale
        // factor is exactly 1, the limit is 1.1 units shorter.
        if (PlayerPrefs.GetFloat("ScaleFacter") == 1)
            m_fScrollerTotalLength = ApplyingItemArray[0].transform.position.y - ApplyingItemArray[ApplyingItemArray.Length - 3].transform.position.y - 1.1f;
        else
            m_fScrollerTotalLength = ApplyingItemArray[0].transform.position.y - ApplyingItemArray[ApplyingItemArray.Length - 3].transform.position.y;

		m_fScrollerCurrentLenght = 0;
	}

	/// <summary>
	/// Returns the stored use string for the category. Any other name returns null.
	/// </summary>
	string GetNumberOfUseOfParticularItem(string objName) {
		string temp = null;
		
		if (objName == "Dress")
		{
			temp = PlayerPrefs.GetString("ShirtUsedBy");
		}
		else if (objName == "Cap")
		{
			temp = PlayerPrefs.GetString("CapUsedBy");
		}
		else if (objName == "Glass")
		{
			temp = PlayerPrefs.GetString("GlassUsedBy");
		}
		else if (objName == "Scarf")
		{
			temp = PlayerPrefs.GetString("ScarfUsedBy");
		}
		else if (objName == "Gift")
		{
			temp = PlayerPrefs.GetString("GiftUsedBy");
		}

		return temp;
	}
	
	/// <summary>
	/// textureId is 0-based here. A value of 1 lowers the count by one, and any other value sets it
	/// to value+10, so refill callers that pass 0 store "10". For example, "3,10,..." with
	/// textureId 0 and value 1 becomes "2,10,...". The string is then rebuilt, saved, reloaded into
	/// m_arrayTotalUse, and shown on the row.
	/// </summary>
	public void SetNumberOfUseOfparticularItem (string objName,int textureId, int value) {
		string temp = null;
		string objectUsedby = null;
        // Dress rebuilds 10 entries and every other category rebuilds 12, so the stored string
        // must hold at least that many or the join indexes past the split array.
        int totalUnlockedText = 12;

		if (objName == "Dress")
		{
			temp = PlayerPrefs.GetString("ShirtUsedBy");
			objectUsedby = "ShirtUsedBy"; totalUnlockedText = 10;
		}
		else if (objName == "Cap")
		{
			temp = PlayerPrefs.GetString("CapUsedBy");
			objectUsedby = "CapUsedBy";
		}
		else if (objName == "Glass")
		{
			temp = PlayerPrefs.GetString("GlassUsedBy");
			objectUsedby = "GlassUsedBy";
		}
		else if (objName == "Scarf")
		{
			temp = PlayerPrefs.GetString("ScarfUsedBy");
			objectUsedby = "ScarfUsedBy";
		}
		else if (objName == "Gift")
		{
			temp = PlayerPrefs.GetString("GiftUsedBy");
			objectUsedby = "GiftUsedBy";
		}
		
		string[] result = temp.Split(',');

		if (value == 1) {
			result[textureId] = (int.Parse(result[textureId])-value).ToString();
		} else {
			print("total will refill here");
			result[textureId] = (value+10).ToString();
		}
		result.SetValue(result[textureId],textureId);
		
		temp = result[0];
        for (int i = 1; i < totalUnlockedText; i++) {
			temp = temp+","+result[i];
		}
		
		PlayerPrefs.SetString(objectUsedby,temp);
		m_arrayTotalUse = null;
		m_arrayTotalUse = temp.Split(',');
		// The row's third child is the count label, and it is refreshed here so it matches the
		// saved value.
		ApplyingItemArray[textureId].transform.GetChild(2).GetComponent<TextMesh>().text = m_arrayTotalUse[textureId].ToString();
	}


	/// <summary>
	/// Tags the row's first child with the 1-based texture id, which HandleTouch parses back on a
	/// tap. It then adds the category's script, with BallScript for "Gift", which loads the texture
	/// and fills the third child's text with the remaining uses.
	/// </summary>
	void AssignTexture(string objName, GameObject obj, int textureId,string remainUse) {
		GameObject itemObj = obj.transform.GetChild(0).gameObject;
		GameObject starRateObj = obj.transform.GetChild(2).gameObject;
		itemObj.tag = textureId.ToString();
		
		if (objName == "Dress") {
			itemObj.AddComponent<DressScript>();
			itemObj.GetComponent<DressScript>().LoadTexture(textureId,m_iUnlockedItem);
			itemObj.GetComponent<DressScript>().AssignText(starRateObj,textureId,m_iUnlockedItem,remainUse);
		}
		else if (objName == "Cap") {
			itemObj.AddComponent<CapScript>();
			itemObj.GetComponent<CapScript>().LoadTexture(textureId,m_iUnlockedItem);
			itemObj.GetComponent<CapScript>().AssignText(starRateObj,textureId,m_iUnlockedItem,remainUse);
		}
		else if (objName == "Glass"){
			itemObj.AddComponent<GlassScript>();
			itemObj.GetComponent<GlassScript>().LoadTexture(textureId,m_iUnlockedItem);
			itemObj.GetComponent<GlassScript>().AssignText(starRateObj,textureId,m_iUnlockedItem,remainUse);
		}
		else if (objName == "Scarf"){
			itemObj.AddComponent<ScarfScript>();
			itemObj.GetComponent<ScarfScript>().LoadTexture(textureId,m_iUnlockedItem);
			itemObj.GetComponent<ScarfScript>().AssignText(starRateObj,textureId,m_iUnlockedItem,remainUse);
		}
		else if (objName == "Gift"){
			itemObj.AddComponent<BallScript>();
			itemObj.GetComponent<BallScript>().LoadTexture(textureId,m_iUnlockedItem);
			itemObj.GetComponent<BallScript>().AssignText(starRateObj,textureId,m_iUnlockedItem,remainUse);
		}
	}
	
	/// <summary>
	/// Destroys every existing row. The array keeps its references until the caller replaces it.
	/// </summary>
	void CheckForDeletion() {
		for (int counter = 0; counter < ApplyingItemArray.Length; counter++) {
			if (ApplyingItemArray[counter] != null) {
				Destroy(ApplyingItemArray[counter]);
			}
		}
	}
	
	/// <summary>
	/// Handles press, hold and release. A press on PopUpBase or an Item records the start point,
	/// and an Item also shrinks to 90% of its scale. While the button is held over either, the list
	/// scrolls. On release, the Item's scale is restored, and the tap selects only if the pointer
	/// moved little.
	/// </summary>
	void HandleTouch() {

		Ray shootRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit shootHit;

		if (Input.GetMouseButtonDown(0) && m_bBtnPressed==false)
		{
			m_bBtnPressed = true;
			_HittedObj = null;
			// _HittedObj stays null when the press hits nothing, which stops both scrolling and
			// selection until the next press.
			if(Physics.Raycast(shootRay,out shootHit, Mathf.Infinity)) { 
				if (shootHit.collider.gameObject) {
					_HittedObj = shootHit.collider.gameObject;

					if (_HittedObj.name == "PopUpBase" || _HittedObj.name == "Item")
					{
						m_v3Point1 = shootHit.point;
						
						if(_HittedObj.name == "Item")
						{
							mv3_OriginalScale = _HittedObj.transform.localScale;
							_HittedObj.transform.localScale = mv3_OriginalScale * 0.9f;
							mv3MouseDownPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
						}
					}
				}
			}
		}
		
		if (Input.GetMouseButton(0))
		{
			if(Physics.Raycast(shootRay,out shootHit, Mathf.Infinity)) { 

				if (shootHit.collider.gameObject) {
					GameObject HitObject = shootHit.collider.gameObject;
					
					if (HitObject.name == "PopUpBase" || HitObject.name == "Item") {
						
						if (_HittedObj != null)
						{
							if (_HittedObj.name == "PopUpBase" || _HittedObj.name == "Item") {

								time += Time.deltaTime;
								m_v3Point2 = shootHit.point;
								ScrollItems();
							}
						}
					}
				}
			}
		}
		else if(Input.GetMouseButtonUp(0))
		{
			m_bBtnPressed = false;

			if( _HittedObj != null )
			{
				mv3MouseUpPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				if(_HittedObj.name == "Item")
				{
					_HittedObj.transform.localScale = mv3_OriginalScale;
				}
				// A move longer than 0.4 world units between press and release counts as a scroll,
				// not a selection.
				if (_HittedObj.name == "Item" && Vector3.Distance(mv3MouseDownPos,mv3MouseUpPos) <= 0.4f)
				{
					SoundManagerCs.Instance.PlayButtonSound(1);
					// A tap on the item already applied does nothing, so it uses up no count.
					if (m_iSelectedTextureId != int.Parse(_HittedObj.tag))
					{
						m_iSelectedTextureId = int.Parse(_HittedObj.tag);
						ChangeTexture(m_iSelectedTextureId);
					}
				}
			}
		}
	}

	/// <summary>
	/// textureId is 1-based. With zero uses left, a refill pop-up opens instead. Otherwise, and
	/// only when a character manager is set, this shows the Done and Reset buttons, enables and
	/// retextures the category's part, rates the result, and then lowers the count.
	/// </summary>
	void ChangeTexture(int textureId) {
		if (m_arrayTotalUse[textureId-1] == "0") {
			CallRefillPopUp(textureId);
			return;
		}

		if (m_Charactermanager) {
			((gameObject.transform.parent)).GetComponent<GamePlayManagerScript>()._DoneBtn.SetActive(true);
			((gameObject.transform.parent)).GetComponent<GamePlayManagerScript>()._ResetBtn.SetActive(true);
			CharacterManagerScript characterManager = m_Charactermanager.GetComponent<CharacterManagerScript>();
			if (m_sObjectSelected == "Dress") {
				characterManager._Dress.renderer.enabled = true;
				characterManager._Dress.GetComponent<DressScript>().SetTexture(textureId);
			} else if (m_sObjectSelected == "Cap") {
				characterManager._Cap.renderer.enabled = true;
				characterManager._Cap.GetComponent<CapScript>().SetTexture(textureId);
			} else if (m_sObjectSelected == "Glass") {
				characterManager._Glass.renderer.enabled = true;
				characterManager._Glass.GetComponent<GlassScript>().SetTexture(textureId);
			} else if (m_sObjectSelected == "Scarf") {
				characterManager._Scarf.renderer.enabled = true;
				characterManager._Scarf.GetComponent<ScarfScript>().SetTexture(textureId);
			} else if (m_sObjectSelected == "Gift") {
				characterManager._Ball.renderer.enabled = true;
				characterManager._Ball.GetComponent<BallScript>().SetTexture(textureId);
			}

	        CheckStarRateOfDecorate();

			SetNumberOfUseOfparticularItem(m_sObjectSelected,textureId-1,1);
		}
	}

	void CallRefillPopUp (int textureId) {
		// The single refill price rises by 100 for each pair of ids: ids 1 and 2 cost 100, and ids
		// 3 and 4 cost 200. The refill-all price adds the pair price for each unlocked item not at
		// "10". For example, 4 unlocked items with counts "0,10,5,10" give 100 + 200 = 300.
		int returnValue = ((textureId-1)/2)*100 + 100;
		int returnAllValue = 0;
		
		for (int i = 0; i < m_iUnlockedItem/2; i++) {
			for (int j = 0; j < 2; j++) {
				if (m_arrayTotalUse[(i*2)+j] != "10")
					returnAllValue += 100 + i * 100;
			}
		}

		GameObject temp = (GameObject)Instantiate(_ReffilPopUpPrefab);
		temp.transform.parent = _PopUpBase.transform;
        // Placed beside the tapped row at that row's height, and in front of the list at z -2.
        temp.transform.localPosition = new Vector3(0.5f, ApplyingItemArray[textureId - 1].transform.localPosition.y, -2f);
        Vector3 tempScale = temp.transform.localScale;
        // Scaled in x and y by the stored "winWidth" divided by 13.33.
        float scaleFactor = PlayerPrefs.GetFloat("winWidth") / 13.33f;
        temp.transform.localScale = new Vector3(tempScale.x * scaleFactor, tempScale.y * scaleFactor, tempScale.z);

        temp.transform.FindChild("ReffilAllBtn").FindChild("New Text").gameObject.GetComponent<TextMesh>().text = GameString.Instance.GetString("Reffil.ReffilAll");
        temp.transform.FindChild("ReffilBtn").FindChild("New Text").gameObject.GetComponent<TextMesh>().text = GameString.Instance.GetString("Reffil.Reffil");
		if (m_sObjectSelected == "Dress")
			temp.GetComponent<ReffilPopUpScript>().SetCastValue(returnValue,returnAllValue);			
		else
			temp.GetComponent<ReffilPopUpScript>().SetCastValue(returnValue,returnAllValue);			
	}

	/// <summary>
	/// With a true status, "ReffilSucceeded" refills only the selected item, and any other string
	/// refills every unlocked item. Both set the count to "10". The selection is then cleared so
	/// the next tap applies again, and the coin display is refreshed.
	/// </summary>
	public void OnReffilSucceeded (string str, bool status) {
		if (status) {
			if (str == "ReffilSucceeded") {
				SetNumberOfUseOfparticularItem(m_sObjectSelected,m_iSelectedTextureId-1,0);
			} else {
				for (int i = 0; i < m_iUnlockedItem; i++) {
					SetNumberOfUseOfparticularItem(m_sObjectSelected,i,0);
				}
			}
		}
		m_iSelectedTextureId = 0;
        ((gameObject.transform.parent)).GetComponent<GamePlayManagerScript>().SetCoinValue();
	}

	/// <summary>
	/// Each frame, every row moves by 50 × drag distance in y × deltaTime, so a drag of 0.1 at
	/// deltaTime 0.02 moves the rows by 0.1. The offset stays between 0 and the limit. The start
	/// point advances only after a move, so the next frame measures from there.
	/// </summary>
	void ScrollItems() {
		
		if (Mathf.Abs(m_v3Point2.y - m_v3Point1.y) > 0) {
			dist = (m_v3Point2.y - m_v3Point1.y);
			
			if (dist > 0) {
				if (m_fScrollerCurrentLenght < m_fScrollerTotalLength) {
					float temp = 0;
					for(int iCounter=0;iCounter<ApplyingItemArray.Length;iCounter++)
					{
						// If a full step would pass the limit, the rows move by exactly the
						// remaining distance, and the offset lands on the limit.
						if (m_fScrollerTotalLength - m_fScrollerCurrentLenght > (dist*50) * Time.deltaTime) {				
							ApplyingItemArray[iCounter].transform.Translate(0, (dist*50) * Time.deltaTime,0);
							temp = (dist*50) * Time.deltaTime;
						} else {
							ApplyingItemArray[iCounter].transform.Translate(0, m_fScrollerTotalLength - m_fScrollerCurrentLenght,0);
							temp = (m_fScrollerTotalLength - m_fScrollerCurrentLenght);
						}
					}
					m_fScrollerCurrentLenght += temp;
					m_v3Point1 = m_v3Point2;
				}
			} else {
				if (m_fScrollerCurrentLenght > 0) {
					float temp = 0;
					for(int iCounter=0;iCounter<ApplyingItemArray.Length;iCounter++)
					{
						// dist is negative here. A step that would go below 0 moves back by
						// exactly the current offset instead.
						if (m_fScrollerCurrentLenght > -(dist*50) * Time.deltaTime) {
							ApplyingItemArray[iCounter].transform.Translate(0, (dist*50) * Time.deltaTime,0);
							temp = (dist*50) * Time.deltaTime;
						} else {
							ApplyingItemArray[iCounter].transform.Translate(0, -m_fScrollerCurrentLenght,0);
							temp = -m_fScrollerCurrentLenght;
						}
					}
					m_fScrollerCurrentLenght += temp;
					m_v3Point1 = m_v3Point2;
				}
			}
		}
	}
	
	IEnumerator OnButtonClick (string btnName) {
		
		yield return new WaitForSeconds(0.2f);
		
		if (btnName == "PlayBtn") {
		}
	}
	
	/// <summary>
	/// Order fields 1 to 5 of the info string hold the wanted texture for Dress, Cap, Glass, Scarf
	/// and Gift. These map to category ids 0 to 4, which match StarRateInfoScript's name order. A
	/// match with the applied texture gives 5 stars and a mismatch gives 3. The rating is sent only
	/// if the star panel exists.
	/// </summary>
	void CheckStarRateOfDecorate () {
		int iActualOrder = 0;
		int iClientOrder = 0;
		int categoryId = 0;
		int rateValue = 0;

		string token = gameObject.transform.parent.gameObject.GetComponent<GamePlayManagerScript>().GetInfoString();
		GameObject characterManager = gameObject.transform.parent.gameObject.GetComponent<GamePlayManagerScript>().GetMainCharacter();
		CharacterManagerScript charScript = characterManager.GetComponent<CharacterManagerScript>();
		string[] data = token.Split(',');

		if (m_sObjectSelected == "Dress") {
			categoryId = 0;
			iClientOrder = int.Parse(data[1]);
			iActualOrder = charScript._Dress.GetComponent<DressScript>().GetCurrentTextureId();
		} else if (m_sObjectSelected == "Cap") {
			categoryId = 1;
			iClientOrder = int.Parse(data[2]);
			iActualOrder = charScript._Cap.GetComponent<CapScript>().GetCurrentTextureId();
		} else if (m_sObjectSelected == "Glass") {
			categoryId = 2;
			iClientOrder = int.Parse(data[3]);
			iActualOrder = charScript._Glass.GetComponent<GlassScript>().GetCurrentTextureId();
		} else if (m_sObjectSelected == "Scarf") {
			categoryId = 3;
			iClientOrder = int.Parse(data[4]);
			iActualOrder = charScript._Scarf.GetComponent<ScarfScript>().GetCurrentTextureId();
		} else if (m_sObjectSelected == "Gift") {
			categoryId = 4;
			iClientOrder = int.Parse(data[5]);
			iActualOrder = charScript._Ball.GetComponent<BallScript>().GetCurrentTextureId();
		}

		if (iClientOrder == iActualOrder) {
			rateValue = 5;
		}
		else if (iClientOrder != iActualOrder) {
			rateValue = 3;
		}
		if (GameObject.Find("StarRateInfoObject(Clone)")) {
			GameObject.Find("StarRateInfoObject(Clone)").GetComponent<StarRateInfoScript>().RateToWork(categoryId,rateValue);
		}
	}
    /// <summary>
    /// Clearing the selection makes the next tap on any item apply and use a count.
    /// </summary>
    public void SetDefaultValue()
    {
        m_iSelectedTextureId = 0;
    }
}
