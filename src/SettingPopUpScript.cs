/*
 * Settings popup that animates in, then handles its own press-drag-release clicks on a fixed set
 * of named objects: music and sound toggles stored in PlayerPrefs, a language chooser, close, and
 * a rename through the on-screen keyboard. While the keyboard is open, Update stops reading
 * touches and OnGUI polls the keyboard. When the keyboard reports done, the trimmed name is stored
 * as GameTitle and the main menu is refreshed. Close and rename re-enable main-menu touch through
 * SetTouchActive and destroy the popup.
 */
using UnityEngine;
using System.Collections;

public class SettingPopUpScript : MonoBehaviour
{
	/// <summary>
	/// Slots 0 and 1 are music on and off; slots 2 and 3 are sound on and off.
	/// </summary>
	public 		Texture[] 		textureArray 	= new Texture[4];
	public 		Texture[] 		FbTextureArray 	= new Texture[3];
	
	public 		GameObject 		_MusicBtn 			= null;
	public 		GameObject 		_SoundBtn 			= null;
	public 		GameObject 		LanguagePopupPrefab = null;
	
	public		TextMesh		Heading				= null;
	public		TextMesh		ChangeName			= null;
	public		TextMesh		FB					= null;
	public		TextMesh		Language			= null;
	
	
	private 	GameObject 		_HittedObj 		= null;
	
	/// <summary>
	/// Found by name in Start; every use is null-checked.
	/// </summary>
	private 	GameObject 		_MainMenuScreen = null;
	private 	TouchScreenKeyboard keyboard;
	private 	string 			inputName 		= PlayerPrefs.GetString("GameTitle");
	
	private 	Vector3 		mv3_OriginalScale 	= Vector3.zero;
	private 	bool 			mbanimationEnable 	= false;
	
	/// <summary>
	/// Set when the keyboard opens; never reset, since the popup is destroyed on done.
	/// </summary>
	private 	bool 			m_bKeyBoard 	 	= false;
	/// <summary>
	/// Set while the keyboard reports active, so the done branch runs once, after inputName has
	/// taken the keyboard text.
	/// </summary>
	private		bool			m_bDoneActive 		= false;
	
	private void Start ()
	{
		_MainMenuScreen = GameObject.Find("MainMenu");
		
		SetLanguageText ();
		
		
		// Buttons keep their scene texture unless the stored status is off.
		if(PlayerPrefs.GetInt("musicStatus") == 0 )
		{
			_MusicBtn.renderer.material.mainTexture = textureArray[1];//off
		}	
		
		if(PlayerPrefs.GetInt("soundStatus") == 0)
		{
			_SoundBtn.renderer.material.mainTexture = textureArray[3];//off
		}
		
		StartCoroutine(ScaleAnimation());
	}
	
	/// <summary>
	/// Grows the popup from 0.1 toward its scene scale times ScaleFacter, by a step fixed from the
	/// first frame's deltaTime. It stops one step past the target and snaps back to it; for
	/// example, scale 1 and ScaleFacter 0.98 give 0.98.
	/// </summary>
	private IEnumerator ScaleAnimation ()
	{
		float speed = 2f * Time.deltaTime;
		Vector3 originalScale = (gameObject.transform.localScale) * PlayerPrefs.GetFloat("ScaleFacter");
		gameObject.transform.localScale = new Vector3 (0.1f, 0.1f, 1);
		while (gameObject.transform.localScale.x - originalScale.x < speed)
		{
			Vector3 scale = gameObject.transform.localScale;
			gameObject.transform.localScale = new Vector3 (scale.x + speed, scale.y + speed, 1);
			yield return null;
		}
		gameObject.transform.localScale = originalScale;
	}
	
	private void Update ()
	{
		if (!m_bKeyBoard)
		{
			HandleTouch ();
		}
	}
	
	/// <summary>
	/// OrderTransparentBg is clickable but is never scaled and plays no sound; it acts as Close.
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
					print ("hit.collider.gameObject.name" + hit.collider.gameObject.name );
					
					if (hit.collider.gameObject.name == "CloseBtn" ||
						hit.collider.gameObject.name == "MusicBtn" ||
						hit.collider.gameObject.name == "SoundEffectBtn" ||
						hit.collider.gameObject.name == "FaceBookBtn" ||
						hit.collider.gameObject.name == "LanguageBtn" ||
						hit.collider.gameObject.name == "OrderTransparentBg" ||
						hit.collider.gameObject.name == "SalonBtn" )
					{
						_HittedObj = hit.collider.gameObject;
						mv3_OriginalScale = _HittedObj.transform.localScale;
						mbanimationEnable = true;
						if (hit.collider.gameObject.name != "OrderTransparentBg")
						{
							_HittedObj.transform.localScale = mv3_OriginalScale * 0.9f;
						}
					}
				}
			}
		}
		if(Input.GetMouseButton(0))
		{
			if(Physics.Raycast(ray, out hit,Mathf.Infinity))
			{
				GameObject hittedObj = hit.collider.gameObject;
		
				
				// A missed ray leaves mbanimationEnable unchanged, so dragging off every collider
				// does not cancel the click.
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
		else if(Input.GetMouseButtonUp(0))
		{
			if(_HittedObj != null)
			{	
				print("mouse released");
				if(_HittedObj.name == "CloseBtn" || 
					_HittedObj.name == "MusicBtn" || 
					_HittedObj.name == "SoundEffectBtn" ||
					_HittedObj.name == "FaceBookBtn" ||
					_HittedObj.name == "LanguageBtn" ||
					_HittedObj.name == "OrderTransparentBg" ||
					_HittedObj.name == "SalonBtn")
				{
				
					if (_HittedObj.name != "OrderTransparentBg")
					{
						_HittedObj.transform.localScale = mv3_OriginalScale;
					}
				}
				if(mbanimationEnable)
				{
					if (_HittedObj.name != "OrderTransparentBg")
					{
						SoundManagerCs.Instance.PlayButtonSound(1);
					}
					mbanimationEnable = false;
					StartCoroutine(OnButtonClick(_HittedObj.name));
				}
			}
		}
	}
	
	private IEnumerator OnButtonClick(string btnName)
	{
		float delay = 0.2f;
		// A tap on OrderTransparentBg closes the popup at once, with no delay.
		if (btnName == "OrderTransparentBg")
		{
			delay = 0f;
			btnName = "CloseBtn";
		}
		yield return new WaitForSeconds(delay);
		
		if (btnName == "CloseBtn")
		{
			if(_MainMenuScreen)
			{
				_MainMenuScreen.GetComponent<MainMenuScript>().SetTouchActive();
			}
			
			Destroy(gameObject);
		}
		else if(btnName == "MusicBtn")
		{
			if(PlayerPrefs.GetInt("musicStatus") == 1)
			{
				PlayerPrefs.SetInt("musicStatus",0);
				_MusicBtn.renderer.material.mainTexture = textureArray[1]; // -- off
			}
			else
			{
				PlayerPrefs.SetInt("musicStatus",1);
				_MusicBtn.renderer.material.mainTexture = textureArray[0]; // -- on
			}
			SoundManagerCs.Instance.SetMusicStatus(PlayerPrefs.GetInt("musicStatus"));
		}
		else if(btnName == "SoundEffectBtn")
		{
			if(PlayerPrefs.GetInt("soundStatus") == 1)
			{
				PlayerPrefs.SetInt("soundStatus",0);
				_SoundBtn.renderer.material.mainTexture = textureArray[3]; //-- off
			}
			else
			{
				PlayerPrefs.SetInt("soundStatus",1);
				_SoundBtn.renderer.material.mainTexture = textureArray[2]; // --on
			}
		}
		else if(btnName == "SalonBtn")
		{
			m_bKeyBoard = true;
			// Opens with the current name, so it can be edited; OnGUI reads the result.
			keyboard  = TouchScreenKeyboard.Open (inputName, TouchScreenKeyboardType.NamePhonePad);
		}
		else if (btnName == "LanguageBtn")
		{
			Instantiate (LanguagePopupPrefab);
			Destroy (gameObject);
		}
	}
	
	/// <summary>
	/// Can run several times per frame; the keyboard is read only after SalonBtn has opened it.
	/// </summary>
	private void OnGUI ()
	{
		if(m_bKeyBoard && keyboard.active)
		{
			print("active clicked------------------------->");
			m_bDoneActive = true;
			inputName  = keyboard.text;
		}
		
		if(m_bDoneActive && keyboard.done)
		{
			m_bDoneActive = false;
			print("done clicked--->");
			
			// The name is trimmed, cut to 32 characters, or reset to the default title if empty.
			// For example, "  Paws  " becomes "Paws", and a 40-character name keeps its first 32.
			inputName = inputName.Trim ();
			if(inputName.Length > 32 )
			{
				inputName = inputName.Remove (32);
			}
			else if (inputName.Length == 0)
			{
				inputName = "PetSalon";
			}
			PlayerPrefs.SetString("GameTitle", inputName);
			
			if(_MainMenuScreen)
			{
				_MainMenuScreen.GetComponent<MainMenuScript>().SetGameTitle();
			}
			if(_MainMenuScreen)
			{
				_MainMenuScreen.GetComponent<MainMenuScript>().SetTouchActive();
			}
			
			Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// Labels come from GameString, whose language MainMenuScript sets at start.
	/// </summary>
	private void SetLanguageText ()
	{
		Heading.text = GameString.Instance.GetString("Settings.Title"); 	     
		ChangeName.text = GameString.Instance.GetString("Settings.ChangeName"); 
		Language.text = GameString.Instance.GetString("Settings.Language"); 	 
	}
}
