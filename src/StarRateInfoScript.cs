/*
 * Builds a panel with one star row for each category the current order asks for, then lights the
 * stars for a category. CreateStarObject reads the order (a fixed string in the tutorial), sizes
 * the base, and creates rows tagged with category names. It must run before RateToWork, which
 * finds a row by tag. RenderStar then shows the stars one frame at a time and adds glitter for a
 * full five.
 */
using UnityEngine;
using System.Collections;

public class StarRateInfoScript : MonoBehaviour {
	
	public Texture[] m_arrayDecorateItem = new Texture[5];
	public GameObject _Base;
	public GameObject _StarRatePrefab;
	public GameObject _GlitterStarPrefab;
	
	/// <summary>
	/// Matches order fields 1 to 5 and the category ids 0 to 4 that RateToWork receives.
	/// </summary>
	private string[] m_catNameArray = new string[]{"dress","cap","glass","scarf","gift"};
	private GameObject[] objArray = new GameObject[5];
	private int nAttributes;
	/// <summary>
	/// Holds the same rows in the same order as objArray. It persists across calls so the old rows
	/// can be destroyed.
	/// </summary>
	private System.Collections.ArrayList m_ObjectArray;

	void Start () {
		
	}
	
	void Update () {
		
	}

	public void CreateStarObject (float xPos) {
		string temp = null;
		int m_iOrderId = PlayerPrefs.GetInt("ORDERID");
		if (PlayerPrefs.GetInt("TutorialActive") == 1 && PlayerPrefs.GetInt("TutorialLoop") == 0)
		{
			temp = "1,1,2,0,0,0";
		}
		else if (PlayerPrefs.GetInt("TutorialActive") == 1 && PlayerPrefs.GetInt("TutorialLoop") == 1)
		{
			temp = "1,2,1,0,0,0";
		}
		else if (PlayerPrefs.GetInt("TutorialActive") == 1 && PlayerPrefs.GetInt("TutorialLoop") == 2)
		{
			temp = "1,1,1,0,0,0";
		}
		else
		{
			temp = PlayerPrefs.GetString("DataOfOrder"+m_iOrderId);
		}
		
		print("CreateStarObject :  [m_iOrderId] = "+m_iOrderId+"[sOrder] = "+temp);
		
		string[] temparray = temp.Split(',');
		nAttributes = 0;
		
		// Entry 0 is skipped. Entries 1 to 5 map to categories, and a nonzero entry means ordered,
		// so "1,1,2,0,0,0" yields two rows, dress and cap.
		for (int i=1; i<temparray.Length; i++)
		{
			int x = int.Parse(temparray[i]);
			
			if (x != 0)
			{
				nAttributes++;
			}
		}
		
		objArray = new GameObject[nAttributes];
		
		// The base grows by 0.5 in height per row, so two rows give 4.2.
		_Base.transform.localScale = new Vector3(3f, 3.2f+(0.5f*nAttributes), 1f);
		transform.localPosition = new Vector3(xPos,1.5f,-0.9f);
		
		int j = 0;
		float popupDimention = -1.07f;

		if (m_ObjectArray != null) {
			for (int i=0; i<m_ObjectArray.Count; i++) {
				GameObject tempObj = m_ObjectArray[i] as GameObject;
				Destroy(tempObj); 
			}
			m_ObjectArray.Clear();
		} else {
			m_ObjectArray = new ArrayList ();
		}
		for (int i=1; i<temparray.Length; i++)
		{
			int x = int.Parse(temparray[i]);
			
			if (x != 0)
			{
				GameObject tempObj = (GameObject)(Instantiate(_StarRatePrefab));
				tempObj.name = "object"+j;
				tempObj.transform.parent = transform;
				// Rows start at y -1.07 and step down by 0.4.
				tempObj.transform.localPosition = new Vector3(-0.5f,popupDimention);
				popupDimention -= 0.4f;
				tempObj.transform.FindChild("ItemType").renderer.material.mainTexture = m_arrayDecorateItem[i-1];
				tempObj.transform.FindChild("ItemType").name = m_arrayDecorateItem[i-1].name;
				tempObj.tag = m_catNameArray[i-1];
				m_ObjectArray.Add (tempObj);
				
				objArray[j] = tempObj;
				j++;
			}
		}
		
		// Five rows means every category ordered, which gets a fixed layout.
		if (nAttributes == 5) {
			_Base.transform.localScale = new Vector3(3f, 5.28f, 1f);
			_Base.transform.localPosition = new Vector3(0f,-0.36f,0.4f);
		}
	}

	/// <summary>
	/// A category absent from the order has no row, so the call returns without change.
	/// </summary>
	public void RateToWork(int rateObjId,int rateValue) {
		
		bool found = false;
		int currentIndex = 0;
		for (int i = 0; i < m_ObjectArray.Count; i++) {
			GameObject temp = m_ObjectArray[i] as GameObject;
			if (temp.tag == m_catNameArray[rateObjId]) {
				found = true;
				currentIndex = i;
				break;
			} else {
				found = false;
			}
		}
		if (!found) {
			return;
		}

		StartCoroutine(RenderStar(currentIndex,rateValue));
	}
	
	/// <summary>
	/// In the tutorial the rating is forced to 5. Each star clears its old glitter, is shown if its
	/// number is at most the rating, and waits one frame. With 5, each star then gets new glitter.
	/// </summary>
	IEnumerator RenderStar (int rateObjId,int rateValue) {
		if (PlayerPrefs.GetInt("TutorialActive") == 1)
			rateValue = 5;

		for (int j = 1; j <= 5; j++)
		{
			GameObject childObj = objArray[rateObjId].transform.FindChild("Star"+j).gameObject;

			if (childObj.transform.FindChild("GlitterEffect(Clone)")) {
				GameObject GlitterStar = childObj.transform.FindChild("GlitterEffect(Clone)").gameObject;
				if (GlitterStar) {
					Destroy(GlitterStar);
				}
			}

			if (j <= rateValue)
			{
				childObj.renderer.enabled = true;
			}
			else
			{
				childObj.renderer.enabled = false;
			}
			yield return null;

			if (rateValue == 5) {
				GameObject temp = (GameObject)(Instantiate(_GlitterStarPrefab));
				temp.transform.parent = childObj.transform;
				temp.transform.localPosition = new Vector3(0f,0f,-4f);
			}
		}
	}
}
