/*
 * Drives one dress sprite the same way as the cap sprite: it scales the quad from texture pixels,
 * maps level to unlocked dress count (2 to 10), dims locked entries, and labels them with use
 * counts or unlock levels. SetTexture changes the worn shirt and records its id, but, unlike the
 * cap, does not reposition it.
 */
using UnityEngine;

public class DressScript : MonoBehaviour {
	
	private int m_iUnlockedDress;
	private int m_iTextureId;
	Texture2D tex;
	float scaleFacter = 175.6089f;
	
	// Use this for initialization
	void Start () {
		if(gameObject.name == "Item")
		{
			// Objects named "Item" divide by 150 instead of 175.6089, giving a slightly larger
			// sprite.
			scaleFacter = 150f;
		}
		else
		{
			scaleFacter = 175.6089f;
		}
		tex = renderer.material.mainTexture as Texture2D;
		transform.localScale = new Vector3((float)tex.width / scaleFacter,
									   (float)tex.height / scaleFacter,1);
	}
	
	/// <summary>
	/// Level 23 yields 6 dresses; the count reaches its maximum of 10 at level 60.
	/// </summary>
	public int TotalUnlockedDress(int level)
	{
		if(level < 10)
		{
			m_iUnlockedDress = 2;
		}
		else if(level < 23)
		{
			m_iUnlockedDress = 4;
		}
		else if(level < 40)
		{
			m_iUnlockedDress = 6;
		}
		else if(level < 60)
		{
			m_iUnlockedDress = 8;
		}
		else if(level >= 60)
		{
			m_iUnlockedDress = 10;
		}
		return m_iUnlockedDress;
	}
	
	public void LoadTexture(int textureId, int totalUnlockedItem)
	{
		renderer.material.mainTexture = (Texture2D)Resources.Load("Shirts/shirt_"+textureId);
		
		// Locked ids are drawn at half alpha with their collider disabled, so they cannot be
		// selected.
		if(textureId > totalUnlockedItem)
		{
			Color col = renderer.material.color;
			GetComponent<MeshCollider>().enabled = false;
			renderer.material.color = new Color(col.r,col.g,col.b,0.5f);			
		}
	}
	
	public void AssignText(GameObject textObj,int textId ,int totalUnlockedItem, string totalUse)
	{
		if(textId <= totalUnlockedItem)
		{
			textObj.GetComponent<TextMesh>().text = totalUse;
		}
		else
		{
			int levelScore = UnLockedAtLevel(textId);
			string lockRewardString=GameString.Instance.GetString("GamePlay.Unlock");
			lockRewardString=lockRewardString.Replace("NEWLINE","\n");
			lockRewardString=lockRewardString+" "+ levelScore;
			textObj.GetComponent<TextMesh>().text = lockRewardString;
		}
	}
	
	/// <summary>
	/// Ids 1–2 and ids above 10 give 0.
	/// </summary>
	int UnLockedAtLevel(int textId)
	{
		int levelScore = 0;
		if(2 < textId && textId <= 4)
		{
			levelScore = 10;
		}
		else if(4 < textId && textId <= 6)
		{
			levelScore = 23;
		}
		else if(6 < textId && textId <= 8)
		{
			levelScore = 40;
		}
		else if(8 < textId && textId <= 10)
		{
			levelScore = 60;
		}
		return levelScore;
	}
	
	public void SetTexture(int textureId)
	{
		m_iTextureId = textureId;
		// Id 0 means no dress: the texture is cleared and the renderer hidden.
		if(textureId == 0)
		{
			renderer.material.mainTexture = null;
			renderer.enabled = false;
		}
		else
		{
			tex = (Texture2D)Resources.Load("Shirts/shirt_"+textureId);
			transform.localScale = new Vector3((float)tex.width / scaleFacter,
									   (float)tex.height / scaleFacter,1);
			renderer.material.mainTexture = (Texture2D)Resources.Load("Shirts/shirt_"+textureId);
		}
	}
	
	public int GetCurrentTextureId()
	{
		return m_iTextureId;
	}
}
