/*
 * Shows a scrollable language-selection popup with one button per language and reacts to touches
 * on it. Start builds seventeen buttons in a two-column grid, ticks the one whose file name
 * matches the stored "Language" preference, and hides the last seven until a grow-in animation
 * ends. Each frame HandleTouch (any layer, main camera) handles the close button, the background
 * and drag-scrolling on the text base. TouchForLanguageBtns (layer 9, _Camera) handles language
 * taps, which save the choice and reload scene 0.
 */
using UnityEngine;
using System.Collections;

public class LanguageSelectPopupScript : MonoBehaviour
{
	public GameObject _LanguageBtns;
	/// <summary>
	/// Holds the buttons by language index 0–16, which is the same order as LanguageName and
	/// FileName.
	/// </summary>
	private GameObject[] LanguageObjArray = new GameObject[17];
	public GameObject	LanguagePrefab;
	public GameObject _SettingPopUpPrefab;
	public GameObject _Camera;
	private GameObject _HittedObj;
	private GameObject _LanguageBtn;
	
	/// <summary>
	/// Display names. Each entry lines up by index with FileName, and CreateLaungaugeObj and the
	/// release handler both depend on that pairing.
	/// </summary>
	string[] LanguageName =  new string[]{
		"English"
		, "中國"
		, "Deutsche"
		, "Italiano"
		, "Español"
		, "Suomen"
		, "Français"
		, "Norsk"
		, "Indonesia"
		, "Dansk"
		, "日本"
		, "한국"
		, "Língua Portuguesa"
		, "Российская"
		, "Nederlands"
		, "Svenska"
		, "Türk"
	};

	/// <summary>
	/// These values are what gets written to and compared against the "Language" preference.
	/// </summary>
	string[] FileName = 	new string[]{
		"English"
		, "Chinese"
		, "German"
		, "Italian"
		, "Spanish"
		, "Finnish"
		, "French"
		, "Norwegian"
		, "Indonesian"
		, "Danish"
		, "Japanese"
		, "Korean"
		, "Portuguese"
		, "Russian"
		, "Dutch"
		, "Swedish"
		, "Turkish"
	};

	GameObject _MainMenuScreen;
	public TextMesh Title;
	
	Vector3 mv3_OriginalScale;
	Vector3 mv3_OriginalScaleLanguageBtn;

	private bool mbanimationEnable;
	private bool m_bLangBtnPressed;
	/// <summary>
	/// Upper limit, in world units, for how far the button container may be scrolled up.
	/// m_fScrollerCurrentLenght tracks the current offset within 0 to this value.
	/// </summary>
	private float m_fScrollerTotalLength = 8.85f;
	private float m_fScrollerCurrentLenght;
	private Vector3 m_v3Point1;
	private Vector3 m_v3Point2;

	private Vector3 mv3MouseDownPos;
	private Vector3 mv3MouseUpPos;
	
	void Start()
	{
		_MainMenuScreen = GameObject.Find("MainMenu");
		
		Title.text = GameString.Instance.GetString("Language.Title");
		CreateLaungaugeObj();
		StartCoroutine(ScaleAnimation());
	}

	IEnumerator ScaleAnimation ()
	{		
		// Speed is taken from the first frame's deltaTime only. With deltaTime 0.02 it is 0.04, so
		// scale grows 0.1, 0.14, and so on until it passes 1.04, which takes about 24 frames.
		float speed = 2f*Time.deltaTime;
		this.gameObject.transform.localScale = new Vector3 (0.1f, 0.1f, 1);
		
		while (this.gameObject.transform.localScale.x - 1.0f < speed)
		{
			Vector3 scale =  this.gameObject.transform.localScale;
			this.gameObject.transform.localScale = new Vector3 (scale.x + speed, scale.y + speed, 1);
			yield return null;
		}
		// The loop overshoots by up to one step, so the scale is snapped back to exactly 1.
		this.gameObject.transform.localScale = new Vector3 (1,1,1);
		
		SetVisibilityOfBtns(true);
	}

	void SetVisibilityOfBtns(bool status)
	{
		// Starts at 10, so only the last seven buttons are toggled. The first ten stay visible
		// throughout.
		for(int i=10; i< LanguageObjArray.Length; i++)
		{
			LanguageObjArray[i].SetActive(status);
		}
	}

	void CreateLaungaugeObj()
	{
		int langSelected=0;
 
		// Fills 9 rows by 2 columns. Index = row*2 + column, and the cell at row 8, column 1
		// (index 17) is skipped, which leaves 17 buttons.
		for(int i=0; i< 9; i++)
		{
			for (int j=0; j<2; j++)
			{
				int index = i*2+j;

				if(i==8 && j==1)
					break;

				GameObject btn = (GameObject)Instantiate(LanguagePrefab);
				btn.transform.parent = _LanguageBtns.transform;
				// Columns sit at x = -3.5 and 3.5, and rows step down by 2 from y = 3.5. For
				// example, index 5 is row 2, column 1, giving (3.5, -0.5).
				btn.transform.localPosition = new Vector3 (-3.5f+j*7, 3.5f -i*2, -0.5f);
				btn.transform.FindChild("Name").gameObject.GetComponent<TextMesh>().text = LanguageName[index];
				
				if(PlayerPrefs.GetString("Language") == FileName[index])
				{
					// If no file name matches the stored preference, langSelected stays 0 and
					// English gets the tick.
					langSelected = index;
				}
				
				btn.name = "Btn";
				// The tag stores index+1 as text so that the release handler can parse it back
				// into both the saved index and the FileName lookup.
				btn.tag = (index+1).ToString();
				LanguageObjArray[index] = btn;
			}
		}

		
		GameObject tickMark = GameObject.CreatePrimitive(PrimitiveType.Quad);
		// Named "TickMark" rather than "Btn", so a press that lands on it is not taken as a
		// language button press, even though it sits on layer 9.
		tickMark.name = "TickMark";
		tickMark.transform.parent = LanguageObjArray[langSelected].transform;
		tickMark.transform.localPosition = new Vector3 (1.5f,0.2f,-0.5f);
		tickMark.renderer.material = LanguageObjArray[0].transform.FindChild("Flag").renderer.material;
		tickMark.renderer.material.mainTexture = Resources.Load("TickMark") as Texture2D;
		tickMark.layer = 9;
		
		SetVisibilityOfBtns(false);
	}

	void Update()
	{
		// Both handlers read the same mouse state independently each frame, so one press can be
		// seen by both.
		HandleTouch();
		
		TouchForLanguageBtns();
	}

	#region Touch Curl
	
	private float dist;

	void TouchForLanguageBtns()
	{
		Ray ray = _Camera.camera.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if (Input.GetMouseButtonDown(0))
		{
			_LanguageBtn = null;
			// Only layer 9 is tested, which is the layer of the language buttons and the tick
			// mark.
			if (Physics.Raycast(ray, out hit, Mathf.Infinity, 1<<9))
			{
				if(hit.collider.gameObject)
				{
					string hittedObjName = hit.collider.gameObject.name;
					print("hitted obj name -->" + hittedObjName);
					if (hittedObjName == "Btn")
					{
						m_bLangBtnPressed = true;
						_LanguageBtn = hit.collider.gameObject;
						mv3_OriginalScaleLanguageBtn = _LanguageBtn.transform.localScale;
						_LanguageBtn.transform.localScale = mv3_OriginalScaleLanguageBtn * 0.95f;
						mv3MouseDownPos = _Camera.camera.ScreenToWorldPoint(Input.mousePosition);
						print("flag");
					}
				}
			}
			
		}
		if (Input.GetMouseButton(0))
		{
			if (Physics.Raycast(ray, out hit, Mathf.Infinity, 1<<9))
			{
				GameObject hittedObj = hit.collider.gameObject;
				// Every button is named "Btn", so sliding onto another button keeps the press
				// alive. Only a layer-9 object with a different name cancels it.
				if(_LanguageBtn != null && hittedObj != null && _LanguageBtn.name != hittedObj.name)
				{
					m_bLangBtnPressed = false;
				}
				else
				{
					m_bLangBtnPressed = true;
				}
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			if(_LanguageBtn != null)
			{
				print ("mouse released");
				mv3MouseUpPos = _Camera.camera.ScreenToWorldPoint(Input.mousePosition);

				if(_LanguageBtn.name == "Btn")
				{
					_LanguageBtn.transform.localScale = mv3_OriginalScaleLanguageBtn;
				}
				
				// A press counts as a tap only if the pointer moved at most 0.4 world units. This
				// keeps a scroll drag from also selecting a language.
				if(m_bLangBtnPressed && Vector3.Distance(mv3MouseDownPos,mv3MouseUpPos) <=0.4f)
				{
					print("select lang");
					SoundManagerCs.Instance.PlayButtonSound(1);
					// For example, tag "5" saves LanguageIndex 5 and Language "Spanish"
					// (FileName[4]).
					PlayerPrefs.SetInt("LanguageIndex", int.Parse(_LanguageBtn.tag));
					int langtagIndex = int.Parse(_LanguageBtn.tag)-1;
					//TAG -> name
					PlayerPrefs.SetString("Language", FileName[langtagIndex]);	
					Application.LoadLevel (0);
					
				}
				
				
			}
		}
  
	}

	
	void HandleTouch ()
	{
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		if (Input.GetMouseButtonDown (0)) 
		{
			if (Physics.Raycast (ray, out hit, Mathf.Infinity))
			{
				if(hit.collider.gameObject)
				{
					print("hitted obj name--->" + hit.collider.gameObject.name);
					string hittedObjName = hit.collider.gameObject.name;
					// The background counts as a button but is never shrunk. CloseBtn shrinks to
					// 90% while held.
					if(hittedObjName == "CloseBtn" || hittedObjName == "OrderTransparentBg")
					{
						_HittedObj = hit.collider.gameObject;
						mv3_OriginalScale = _HittedObj.transform.localScale;
						mbanimationEnable = true;
						if(hit.collider.gameObject.name != "OrderTransparentBg")
						{
							_HittedObj.transform.localScale = mv3_OriginalScale * 0.9f;
						}
					}
					else if(hittedObjName == "TextBase")
					{
						_HittedObj = hit.collider.gameObject;
						// Records the drag start point used by ScrollItems.
						m_v3Point1 = hit.point;
					}
				}
			}
		}
		if (Input.GetMouseButton(0))
		{
			if(Physics.Raycast(ray, out hit, Mathf.Infinity))
			{
				GameObject hittedObj = hit.collider.gameObject;
				// Scrolls only while the press both started and stays on the text base.
				if(hittedObj.name == "TextBase" && _HittedObj && _HittedObj.name == "TextBase")
				{
					m_v3Point2 = hit.point;
					ScrollItems();
				}
 
				// Dragging off the pressed object onto one with a different name disarms the
				// release action.
				if(_HittedObj != null && hittedObj != null && _HittedObj.name != hittedObj.name)
				{
					mbanimationEnable = false;
				}
				else
				{
					mbanimationEnable = true;
				}
			}
		}
		else if (Input.GetMouseButtonUp (0))
		{
			if(_HittedObj != null)
			{
				print ("mouse released");
				if(_HittedObj.name == "CloseBtn" || _HittedObj.name == "OrderTransparentBg")
				{
					if(_HittedObj.name != "OrderTransparentBg")
					{
						_HittedObj.transform.localScale = mv3_OriginalScale;
					}
				}
				
				if(mbanimationEnable)
				{
					// The background and text base release silently. Only other names, such as
					// CloseBtn, play the click sound.
					if( _HittedObj.name != "OrderTransparentBg" && _HittedObj.name != "TextBase")
					{
						SoundManagerCs.Instance.PlayButtonSound(1);
					}
					mbanimationEnable = false;
					StartCoroutine(OnButtonClick(_HittedObj.name));
				}
			}
			
		}
	}
	
	IEnumerator OnButtonClick(string btnName)
	{
		float delay = 0.2f;
		// The background closes at once. It either hands off to the main menu tutorial or
		// re-enables main menu touch, then destroys the popup.
		if(btnName == "OrderTransparentBg")
		{
			delay = 0.0f;
			if( _MainMenuScreen && PlayerPrefs.GetInt("TutorialActive") == 1)
			{
				_MainMenuScreen.GetComponent<MainMenuScript>().StartCoroutine("CallTutorial");
			}
			else if(_MainMenuScreen)
			{
				_MainMenuScreen.GetComponent<MainMenuScript>().SetTouchActive();
			}
			Destroy(this.gameObject);
		}
		
		yield return new WaitForSeconds(delay);

		// After a 0.2 s wait, CloseBtn opens the settings popup when the tutorial is off.
		// Otherwise it starts the main menu tutorial. Either way the popup is destroyed.
		if(btnName == "CloseBtn")
		{
			if(PlayerPrefs.GetInt("TutorialActive") == 0)
			{
				Instantiate(_SettingPopUpPrefab);
			}
			else if(_MainMenuScreen)
			{
				_MainMenuScreen.GetComponent<MainMenuScript>().StartCoroutine("CallTutorial");
			}
			Destroy(this.gameObject);
		}
	}
	
	//for scrolling the items
	void ScrollItems()
	{
		// dist is the vertical change of the finger's hit point since the last applied step. The
		// container moves by dist*50*deltaTime and is clamped to stay within [0,
		// m_fScrollerTotalLength].
		if(Mathf.Abs(m_v3Point2.y - m_v3Point1.y)>0.0f)
		{
			dist = m_v3Point2.y - m_v3Point1.y;
			if(dist > 0.0f)
			{
				if( m_fScrollerCurrentLenght < m_fScrollerTotalLength)
				{
					float translate = 0.0f;
					if(m_fScrollerTotalLength - m_fScrollerCurrentLenght > dist*50.0f*Time.deltaTime)
					{
						_LanguageBtns.transform.Translate(0,dist*50.0f*Time.deltaTime,0);
						translate = dist*50.0f*Time.deltaTime;
					}
					else
					{
						// For example, with the offset at 8.8 and a step of 0.1, only the
						// remaining 0.05 is applied, so the offset ends at exactly 8.85.
						_LanguageBtns.transform.Translate(0,(m_fScrollerTotalLength - m_fScrollerCurrentLenght) ,0);
						translate = (m_fScrollerTotalLength - m_fScrollerCurrentLenght) ;
					}
					m_fScrollerCurrentLenght += translate;
					// The reference point advances only when a move is applied. At a limit, the
					// finger delta keeps measuring from the last applied point.
					m_v3Point1 = m_v3Point2;
				}
			}
			else
			{
				if(m_fScrollerCurrentLenght > 0.0f)
				{
					float translate = 0.0f;
					if (m_fScrollerCurrentLenght > -dist*50.0f*Time.deltaTime) 
					{
						_LanguageBtns.transform.Translate(0,dist*50.0f*Time.deltaTime,0);
						translate = dist*50.0f*Time.deltaTime;
					}
					else
					{
						// Moving down is clamped so the offset never drops below 0, the
						// container's starting position.
						_LanguageBtns.transform.Translate(0,-m_fScrollerCurrentLenght,0);
						translate = -m_fScrollerCurrentLenght ;
					}
					m_fScrollerCurrentLenght += translate;
					m_v3Point1 = m_v3Point2;
				}
			}
		}
	}
	
	#endregion
}
