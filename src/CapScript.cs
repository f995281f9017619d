/*
 * Drives one cap sprite: it sizes the quad to its texture's pixel size, maps player level to the
 * number of unlocked caps, dims and disables locked caps in a list, and labels each with its use
 * count or its unlock level. SetTexture swaps the worn cap and moves it to a per-cap offset stored
 * in m_iTextureId, which GetCurrentTextureId returns.
 */
using UnityEngine;

public class CapScript : MonoBehaviour {
	
	private int m_iUnlockedCap;
	private int m_iTextureId;
	Texture2D tex;
	float scaleFacter = 106f;
	
	// Use this for initialization
	void Start () {
		if(gameObject.name == "Item")
		{
			// Objects named "Item" use a smaller divisor, so the same texture is drawn larger
			// there.
			scaleFacter = 60f;
		}
		else
		{
			scaleFacter = 106;
		}
		tex = renderer.material.mainTexture as Texture2D;
		// World size is pixel size divided by the factor; for example, a 212-pixel-wide texture at
		// 106 gives width 2.
		transform.localScale = new Vector3((float)tex.width / scaleFacter,(float)tex.height / scaleFacter,1);
	}
	
	/// <summary>
	/// Level 45 falls in the under-60 band and yields 8 caps; from level 80 on, all 12 are
	/// unlocked.
	/// </summary>
	public int TotalUnlockedCap(int level)
	{
		if(level < 10)
		{
			m_iUnlockedCap = 2;
		}
		else if(level < 23)
		{
			m_iUnlockedCap = 4;
		}
		else if(level < 40)
		{
			m_iUnlockedCap = 6;
		}
		else if(level < 60)
		{
			m_iUnlockedCap = 8;
		}
		else if(level < 80)
		{
			m_iUnlockedCap = 10;
		}
		else if(level >= 80)
		{
			m_iUnlockedCap = 12;
		}
		return m_iUnlockedCap;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void LoadTexture(int textureId, int totalUnlockedItem)
	{
		renderer.material.mainTexture = (Texture2D)Resources.Load("Caps/cap_"+textureId);
		
		// Ids beyond the unlocked count become half-transparent and lose their collider, so they
		// cannot be picked.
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
	/// Ids 1–2 and ids above 12 give 0; the others give the first level in their pair's band.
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
		else if(10 < textId && textId <= 12)
		{
			levelScore = 80;
		}
		return levelScore;
	}
	
	public void SetTexture(int textureId)
	{
		m_iTextureId = textureId;
		// Id 0 means no cap: the texture is cleared and the renderer hidden.
		if(textureId == 0)
		{
			renderer.material.mainTexture = null;
			renderer.enabled = false;
		}
		else
		{
			tex = (Texture2D)Resources.Load("Caps/cap_"+textureId);
			transform.localScale = new Vector3((float)tex.width / scaleFacter,(float)tex.height / scaleFacter,1);
			renderer.material.mainTexture = (Texture2D)Resources.Load("Caps/cap_"+textureId);
		}
		SetPosition();
	}
	
	/// <summary>
	/// Only caps 2, 3, 5, 6, 7, 8 and 11 have their own offsets; every other id uses the default
	/// position.
	/// </summary>
	void SetPosition()
	{
		Vector3 position = new Vector3(-0.28f,1.85f,-0.15f);
		if(m_iTextureId == 2)
		{
			position = new Vector3(-0.28f,1.99f,-0.15f);
		}
		else if(m_iTextureId == 3)
		{
			position = new Vector3(-0.28f,1.75f,-0.15f);
		}
		else if(m_iTextureId == 5)
		{
			position = new Vector3(-0.38f,1.85f,-0.15f);
		}
		else if(m_iTextureId == 6 || m_iTextureId == 7)
		{
			position = new Vector3(-0.28f,1.9f,-0.15f);
		}
		else if(m_iTextureId == 8)
		{
			position = new Vector3(-0.28f,2.15f,-0.15f);
		}
		else if(m_iTextureId == 11)
		{
			position = new Vector3(-0.18f,2.08f,-0.15f);
		}
		transform.localPosition = position;
	}
	
	public int GetCurrentTextureId()
	{
		return m_iTextureId;
	}
}
