/*
 * Shows a gift item. It sizes its quad to the pixel size of its texture, loads gift textures by
 * number from Resources, and shows locked items faded and unclickable along with the level that
 * unlocks them. TotalUnlockedBall turns a player level into an unlocked count. UnLockedAtLevel
 * maps an item number back to the level where that count first covers it.
 */
using UnityEngine;
using System;

public class BallScript : MonoBehaviour
{

	private int m_iUnlockedBall = 0;
	private int m_iTextureId = 0;
	
	Texture2D tex;
	private float scaleFacter = 226.9541f;

	public BallScript ()
	{
	}
	
	// Use this for initialization
	void Start ()
	{
		// Objects named Item divide by a smaller number, so the same texture comes out larger.
		// With 226.9541, a 454-pixel-wide texture gives a width of about 2 units.
		if (this.gameObject.name == "Item")
			scaleFacter = 120.3376f;
		else
			scaleFacter = 226.9541f;
		tex = renderer.material.mainTexture as Texture2D;
		transform.localScale = new Vector3 (tex.width / scaleFacter, tex.height / scaleFacter, 1f);
	}

	
	/// <summary>
	/// Unlocks come in pairs: level 10 gives 2 items and level 40 gives 6. Any level below 6,
	/// including a negative one, gives 0.
	/// </summary>
	public int TotalUnlockedBall(int level)
	{
		if(level < 6)
		{
			m_iUnlockedBall = 0;
		}
		
		else if(level < 19)
		{
			m_iUnlockedBall = 2;
		}
		
		else if(level < 35)
		{
			m_iUnlockedBall = 4;
		}
		
		else if(level < 55)
		{
			m_iUnlockedBall = 6;
		}
		
		else if(level < 75)
		{
			m_iUnlockedBall = 8;
		}
		
		else if(level < 95)
		{
			m_iUnlockedBall = 10;
		}
		
		else if(level >= 95)
		{
			m_iUnlockedBall = 12;
		}
		
		return m_iUnlockedBall; 
	}
	// Update is called once per frame
	void Update ()
	{

	}
		
	public void LoadTexture(int textureId , int totalUnlockedItem)
	{
		renderer.material.mainTexture = Resources.Load("Gifts/gift_" + textureId) as Texture2D;
		// Only items numbered above the unlocked count change here: the collider is turned off and
		// alpha is set to 0.5, keeping the existing tint.
		if(textureId > totalUnlockedItem)
		{
			Color color = renderer.material.color;
			GetComponent<MeshCollider>().enabled = false;
			renderer.material.color = new Color(color.r , color.g , color.b , 0.5f);		
		}
		
	}		
		
	public void AssignText(GameObject textObj ,int textId , int totalUnlockedItem , string totalUse)
	{
		if(textId <= totalUnlockedItem)
		{
			textObj.GetComponent<TextMesh>().text = totalUse;
		}
		else
		{
			int levelUnlockedValue = UnLockedAtLevel(textId);
			string message = GameString.Instance.GetString("GamePlay.Unlock");
			message = message.Replace("NEWLINE" , "\n");
			message = message + " " + levelUnlockedValue;
			textObj.GetComponent<TextMesh>().text = message;
		}
		
	}
	
	
	/// <summary>
	/// Returns the lowest level at which TotalUnlockedBall covers the item. For example, item 3
	/// gives 19, and TotalUnlockedBall(19) is 4. Numbers outside 1 to 12 return 0.
	/// </summary>
	private int UnLockedAtLevel(int textId)
	{
		int unLockedvalue = 0;
			
		if(0 < textId && textId <= 2)
		{
			unLockedvalue = 6;
		}
		
		else if(2 < textId && textId <= 4)
		{
			unLockedvalue = 19;
		}
		
		else if(4 < textId && textId <= 6)
		{
			unLockedvalue = 35;
		}
		
		else if(6 < textId && textId <= 8)
		{
			unLockedvalue = 55;
		}
		
		else if(8 < textId && textId <= 10)
		{
			unLockedvalue = 75;
		}
		
		else if(10 < textId && textId <= 12)
		{
			unLockedvalue = 95;
		}
		
		return unLockedvalue;
	}
		
		
		
		public void SetTexture(int textureId)
		{
				m_iTextureId = textureId;
				// Id 0 clears and hides the item. Other ids rescale with scaleFacter, which keeps
				// its 226.9541 default until Start has run.
				if(textureId == 0)
				{
						renderer.material.mainTexture = null;
						renderer.enabled = false;
				}
				else
				{
					tex = Resources.Load("Gifts/gift_" + textureId) as Texture2D;
					transform.localScale = new Vector3 (tex.width / scaleFacter, tex.height / scaleFacter, 1f);	
					renderer.material.mainTexture = Resources.Load("Gifts/gift_" + textureId) as Texture2D;
				}
		}
	
		public int GetCurrentTextureId()
		{
				return m_iTextureId;
		}
}
