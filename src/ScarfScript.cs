/*
 * Sizes a scarf sprite from its texture, places it by scarf id, and maps player level to unlocked
 * scarfs. Start scales from the texture already on the material; SetTexture loads
 * "Scarfs/scarf_N", rescales, stores the id and then calls SetPosition, which reads that stored
 * id. TotalUnlockedScarf and UnLockedAtLevel share thresholds in opposite directions, so a slot
 * locked in LoadTexture shows in AssignText the level that unlocks it.
 */
using UnityEngine;
// Scarf script is used to keep track of everything related to the scarf custimization

public class ScarfScript : MonoBehaviour
{
	int m_iUnlockedScarf;
	int m_iTextureId;
	Texture2D tex;
	/// <summary>
	/// Texture pixels per world unit: a 352-pixel-wide texture gives 352 / 176.3376 ≈ 2.0 units of
	/// x scale.
	/// </summary>
	float scaleFacter = 176.3376f;
	
	// Use this for initialization
	void Start () {
			
			// A smaller divisor on the object named "Item" draws the same texture about 1.47 times
			// larger.
			if(gameObject.name == "Item"){
					scaleFacter = 120.3376f;
				}else{
					scaleFacter = 176.3376f;
				}
		tex = renderer.material.mainTexture as Texture2D;
		transform.localScale  = new Vector3 ( tex.width / scaleFacter, tex.height / scaleFacter, 1f );	
		
	}
	
		
	// Update is called once per frame
	void Update () {
	}
	
		
	/// <summary>
	/// Level 20 fails the first two tests and stops at level &lt; 31, giving 4; every int reaches
	/// some branch.
	/// </summary>
	public int TotalUnlockedScarf(int level){
		if(level<4){
			m_iUnlockedScarf = 0;
		}else if(level<16){
			m_iUnlockedScarf = 2;
		}else if(level<31){
			m_iUnlockedScarf = 4;
		}else if(level<50){
			m_iUnlockedScarf = 6;
		}else if(level<70){
			m_iUnlockedScarf = 8;
		}else if(level<90){
			m_iUnlockedScarf = 10;
		}else if(level>=90){
			m_iUnlockedScarf = 12;
		}
		return m_iUnlockedScarf;
	}
	
	
	
	
	public void LoadTexture(int textureId , int totalUnlockedItem){
		

			renderer.material.mainTexture=(Texture2D)Resources.Load("Scarfs/scarf_"+textureId);
			
			// Locked ids get alpha 0.5, and with the mesh collider disabled, raycasts pass through
			// them.
			if(textureId>totalUnlockedItem){
				Color col = renderer.material.color;
	
				((MeshCollider)this.GetComponent<MeshCollider>()).enabled = false;
				renderer.material.color = new Color (col.r , col.g , col.b , .5f);
			}
		
		
	}
	
	
	public void AssignText(GameObject textObj , int textId , int totalUnlockedItem , string totalUse){

		if(textId<=totalUnlockedItem){
			textObj.GetComponent<TextMesh> ().text = totalUse;
		}else{
			
			int level = UnLockedAtLevel(textId);
			string fillLevel = GameString.Instance.GetString("GamePlay.Unlock");
			fillLevel = fillLevel.Replace("NEWLINE","\n");
			fillLevel = fillLevel + " " + level;
			textObj.GetComponent<TextMesh> ().text = fillLevel;
		}
		
	}
	
	/// <summary>
	/// Ids outside 1 to 12 match no range and return 0.
	/// </summary>
	int UnLockedAtLevel(int textId){
		
		int level = 0;
		
		if(0<textId&&textId<=2){
			level = 4;
		}else if(2<textId&&textId<=4){
			level = 16;
		}else if(4<textId&&textId<=6){
			level = 31;
		}else if(6<textId&&textId<=8){
			level = 50;
		}else if(8<textId&&textId<=10){
			level = 70;
		}else if(10<textId&&textId<=12){
			level = 90;
		}
		return level;
		
	}
	
	
	public void SetTexture(int textureId){
		m_iTextureId = textureId;
		if(textureId == 0)
		{
			renderer.material.mainTexture = null;
			renderer.enabled = false;
		}else{
			tex = (Texture2D)Resources.Load("Scarfs/scarf_"+textureId);
			transform.localScale  = new Vector3 ( tex.width / scaleFacter, tex.height / scaleFacter, 1f );	
			
			
			renderer.material.mainTexture= (Texture2D)Resources.Load("Scarfs/scarf_"+textureId);
		}
		
		// Runs after m_iTextureId is set because SetPosition chooses the offset from it.
		SetPosition();
	}
	
	//set scarf position siue
	void SetPosition()
	{
		// Default offset for ids 0 to 3 and any id not listed below.
		Vector3 localPos = new Vector3(-0.2956f,.3829f,-.39f);
		
		if(m_iTextureId == 4)
		{
			localPos = new Vector3(-0.51f,.2f,-.39f);
		}
		else if(m_iTextureId == 5)
		{
			localPos = new Vector3(-0.2956f,.09f,-.39f);
		}
		else if(m_iTextureId == 6 || m_iTextureId == 7)
		{
			localPos = new Vector3(-0.2956f,.16f,-.39f);
		}
		else if(m_iTextureId == 8 || m_iTextureId == 9)
		{
			localPos = new Vector3(-0.2956f,.24f,-.39f);
		}
		else if(m_iTextureId == 10 || m_iTextureId == 11)
		{
			localPos = new Vector3(-0.51f,.3f,-.39f);
		}
		else if(m_iTextureId == 12)
		{
			localPos = new Vector3(-0.2956f,.3f,-.39f);
		}
		
		this.transform.localPosition = localPos;
	}
	
	
	public int GetCurrentTextureId(){
		return m_iTextureId;
	}
	
}
