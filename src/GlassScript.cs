using UnityEngine;

// Glass script is used to keep track of everything
// related to the glasses custimization

public class GlassScript: MonoBehaviour
{
	// total glasses unlocked from the beginning
	int m_iUnlockedGlass;
	
	//texture id to be applied to the sprite
	int m_iTextureId;
	/// <summary>
	/// Cached texture whose pixel size sets the sprite scale; a width of 400 with factor 200.127
	/// gives a scale of about 2.
	/// </summary>
	Texture2D tex;
	float scaleFacter = 200.127f;
	
	// Use this for initialization
	void Start () {
			
			// The object named "Item" uses a smaller divisor, so the same texture is drawn larger
			// there than elsewhere.
			if(gameObject.name == "Item"){
					scaleFacter = 75.127f;
				}else{
					scaleFacter = 200.127f;
				}
		tex = renderer.material.mainTexture as Texture2D;

		//adjust the scale of the sprite proportional to it's dimension
		transform.localScale  = new Vector3 ( tex.width / scaleFacter, tex.height / scaleFacter, 1f );	
		
	}
	
	//calculate how many glass has been unlocked from the beginning
	public int TotalUnlockedGlass(int level){
		// Glasses unlock two at a time; level 12 gives 2 and level 13 gives 4. Thresholds must
		// match UnLockedAtLevel below.
		if(level<2){
			m_iUnlockedGlass = 0;
		}else if(level<13){
			m_iUnlockedGlass = 2;
		}else if(level<27){
			m_iUnlockedGlass = 4;
		}else if(level<45){
			m_iUnlockedGlass = 6;
		}else if(level<65){
			m_iUnlockedGlass = 8;
		}else if(level<85){
			m_iUnlockedGlass = 10;
		}else if(level>=85){
			m_iUnlockedGlass = 12;
		}
		return m_iUnlockedGlass;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	//load the texture and manage the ui accordingly	
	public void LoadTexture(int textureId , int totalUnlockedItem){
		

			//load the texture from the resources
			renderer.material.mainTexture=(Texture2D)Resources.Load("Glasses/glass_"+textureId);
			
			// Ids are 1-based and the first totalUnlockedItem ids are open, so id 3 with 2
			// unlocked is locked, dimmed and not clickable.
			if(textureId>totalUnlockedItem){
				//make the texture unactive
				Color col = renderer.material.color;
	
				//disable the collider
				((MeshCollider)this.GetComponent<MeshCollider>()).enabled = false;
				renderer.material.color = new Color (col.r , col.g , col.b , .5f);
			}
		
		
	}
	
	// Assign the text infront of the bee/glass/cap etc. It shows the level when an item can be opened
	public void AssignText(GameObject textObj , int textId , int totalUnlockedItem , string totalUse){

		// Unlocked items show the given usage text; locked ones show the localized unlock label
		// followed by the level.
		if(textId<=totalUnlockedItem){
			textObj.GetComponent<TextMesh> ().text = totalUse;
		}else{
			
			int level = UnLockedAtLevel(textId);
			string fillLevel = GameString.Instance.GetString("GamePlay.Unlock");
			// The localized string marks line breaks with the token NEWLINE, which is swapped for
			// a real newline here.
			fillLevel = fillLevel.Replace("NEWLINE","\n");
			fillLevel = fillLevel + " " + level;
			textObj.GetComponent<TextMesh> ().text = fillLevel;
		}
		
	}
	
	// To get the level
	int UnLockedAtLevel(int textId){
		
		// Ids outside 1..12 fall through and report level 0.
		int level = 0;
		
		if(0<textId&&textId<=2){
			level = 2;
		}else if(2<textId&&textId<=4){
			level = 13;
		}else if(4<textId&&textId<=6){
			level = 27;
		}else if(6<textId&&textId<=8){
			level = 45;
		}else if(8<textId&&textId<=10){
			level = 65;
		}else if(10<textId&&textId<=12){
			level = 85;
		}
		return level;
		
	}
	
	//loads the texture into the sprite 
	public void SetTexture(int textureId){
		//set the texture id into the variable
		m_iTextureId = textureId;
		//if texture id is 0 means non should be set
		if(textureId == 0)
		{
			// Id 0 means no glasses: the texture is cleared and the renderer hidden. A later
			// nonzero id does not enable the renderer again here.
			renderer.material.mainTexture = null;
			
			//set the renderer as unactive
			renderer.enabled = false;
		}else{
			
			//load the texture texture
			tex = (Texture2D)Resources.Load("Glasses/glass_"+textureId);
			//setting the scale by adjusting the diminetion of the texture
			transform.localScale  = new Vector3 ( tex.width / scaleFacter, tex.height / scaleFacter, 1f );	
			
			
			// The texture is loaded a second time rather than reusing tex; both loads use the same
			// path.
			renderer.material.mainTexture= (Texture2D)Resources.Load("Glasses/glass_"+textureId);
		}
		
	}
	
	//gets the current glass texture it's using
	public int GetCurrentTextureId(){
		return m_iTextureId;
	}
	
}
