/*
 * Works out which rewards a player level grants and shows them on the level-up screen. Start reads
 * the saved level, adding one when no LevelUpPopUp(Clone) object exists. It then runs the
 * item-unlock checks, the refill checks and the coin check, and each writes its amount into
 * RewardArray. Finally it passes that array to SetRewardsStatus, which fills the unlockImage
 * slots. The unlock checks must run first, because a refill reads the matching unlock count to
 * know how many stored entries to raise. PlayerPrefs (refill use counts and coins) changes only
 * when the popup object was found.
 */
using UnityEngine;

public class BonusReffilAndCoinScript : MonoBehaviour {
	
	private int level;
	private GameObject levelUpObj;
	/// <summary>
	/// Display slots filled in order by SetRewardsStatus. An unlock takes two slots, and each
	/// refill or coin reward takes one.
	/// </summary>
	public GameObject[] unlockImage = new GameObject[4];
	
	private string m_sRewardString;
	private int m_iCategoryIndex;
	/// <summary>
	/// Indexes 0–4 hold unlock counts for dress, cap, glass, scarf and gift. Indexes 5–9 hold
	/// refill amounts in the same order, and index 10 holds the coin amount. Zero means no reward
	/// of that kind.
	/// </summary>
	private int[] RewardArray = new int[11];
	
	// Use this for initialization
	void  Start (){
		print("bonus reffil script called---->");
		level = PlayerPrefs.GetInt("level");
		
		// Starts every run from all zeros, so only rewards for the current level are shown.
		RewardArray = new int[11];
		levelUpObj = GameObject.Find("LevelUpPopUp(Clone)");
		// Without the popup object, the rewards of the next level are computed instead. Nothing is
		// then written to PlayerPrefs, because every write below also requires levelUpObj.
		if(!levelUpObj)
		{
			level++;
		}
		// These calls are kept only for their effect of filling RewardArray[0..4]; the returned
		// bool is ignored.
		if(IsDressUnlockedAtLevel()){};
		if(IsCapUnlockedAtLevel()){};
		if(IsGlassUnlockedAtLevel()){};
		if(IsScarfUnlockedAtLevel()){};
		if(IsGiftUnlockedAtLevel()){};
		// The RewardArray entry is set even when levelUpObj is null, so the icon still shows; only
		// the stored use counts depend on the popup.
		if(SldProvideBonusReffilForDress(2) && levelUpObj) SetUpdatedValuesInUsesPlayerPrefs("ShirtUsedBy", 0);
		if(SldProvideBonusReffilForCap(2) && levelUpObj) SetUpdatedValuesInUsesPlayerPrefs("CapUsedBy", 1);
		if(SldProvideBonusReffilForGlass(2) && levelUpObj) SetUpdatedValuesInUsesPlayerPrefs("GlassUsedBy", 2);
		if(SldProvideBonusReffilForScarf(2) && levelUpObj) SetUpdatedValuesInUsesPlayerPrefs("ScarfUsedBy", 3);
		if(SldProvideBonusReffilForGift(2) && levelUpObj) SetUpdatedValuesInUsesPlayerPrefs("GiftUsedBy", 4);
		CheckBonusCoin();
		SetRewardsStatus(RewardArray);
		// Debug output of all 11 reward entries.
		for(int i= 0 ; i < 11 ; i++)print("reward value "+i+" -->\n"+RewardArray[i]);
	}

	/// <summary>
	/// Adds 2 to each of the first RewardArray[index]+2 comma-separated numbers under pfStr,
	/// capping each at 10, then writes the list back. For example, at level 10 the cap unlock sets
	/// RewardArray[1] to 4, so six entries are raised; a stored 9 becomes 10 and a 3 becomes 5. The
	/// stored list must hold at least that many integer entries, or Split, Parse or the indexing
	/// will fail.
	/// </summary>
	void SetUpdatedValuesInUsesPlayerPrefs(string pfStr, int index)
	{
		string str = PlayerPrefs.GetString(pfStr);
        string[] a = str.Split(',');
		for(int i = 0; i < RewardArray[index]+2; i++)
		{
			a[i] = (int.Parse(a[i]) + 2).ToString();
			if(int.Parse(a[i]) > 10)a[i] = "10";
		}
		// Rebuilds the string from every entry, including those past the raised range, so
		// untouched values keep their place.
		str = a[0];
		for(int i = 1; i < a.Length; i++) str += ","+a[i];
		PlayerPrefs.SetString(pfStr, str);
		print("PlayerPrefs.GetString(pfStr)"+PlayerPrefs.GetString(pfStr));
	}
	
	/// <summary>
	/// Dress refills come at levels 3, 8 and 14, then at every multiple of 5 from 20 on (20, 25,
	/// 30…).
	/// </summary>
	bool SldProvideBonusReffilForDress(int value)
	{
		bool rewardTriggered = false;
		if(level == 3 || level == 8 || level == 14)
		{
			RewardArray[5] = value;
			rewardTriggered = true;
		}
		else if(level >= 20 && level%5 == 0)
		{
			RewardArray[5] = value;
			rewardTriggered = true;
		}
		return rewardTriggered;
	}
	
	/// <summary>
	/// The branches are tested in order and the first match wins. For example, level 8 passes
	/// (8-5)%3; level 22 fails that but passes (22-4)%3 because it is above 20; level 36 fails both
	/// and passes (36-6)%5 in the 35+ branch. Level 5 always stores 2, whatever value is passed.
	/// </summary>
	bool SldProvideBonusReffilForCap(int value)
	{
		bool rewardTriggered = false;
		if(level == 5)
		{
			RewardArray[6] = 2;
			rewardTriggered = true;
		}
		else if(level > 5 && (level-5)%3 == 0)
		{
			RewardArray[6] = value;
			rewardTriggered = true;
		}
		else if(level > 20 && (level-4)%3 == 0)
		{
			RewardArray[6] = value;
			rewardTriggered = true;
		}
		else if(level > 35)
		{//35+
			if((level-6)%5 == 0 || (level-3)%5 == 0)
			{
				RewardArray[6] = value;
				rewardTriggered = true;
			}
		}
		return rewardTriggered;
	}
	
	/// <summary>
	/// Glass refills come at levels 3, 5, 9 and 15, then at levels ending in 1 or 6 above 15 (21,
	/// 26…), and from 27 on also at levels ending in 2 or 7.
	/// </summary>
	bool SldProvideBonusReffilForGlass(int value)
	{
		bool rewardTriggered = false;
		if(level == 3  || level == 5  || level == 9 || level == 15)
		{
			RewardArray[7] = value;
			rewardTriggered = true;
		}
		else if(level > 15 && (level-1)%5 == 0)
		{
			RewardArray[7] = value;
			rewardTriggered = true;
		}
		else if(level > 26 && (level-2)%5 == 0)
		{
			RewardArray[7] = value;
			rewardTriggered = true;
		}
		return rewardTriggered;
	}
	
	/// <summary>
	/// Uses the same schedule as glass after level 15, but starts only at levels 9 and 15.
	/// </summary>
	bool SldProvideBonusReffilForScarf(int value)
	{
		bool rewardTriggered = false;
		if(level == 9 || level == 15)
		{
			RewardArray[8] = value;
			rewardTriggered = true;
		}
		else if(level > 15 && (level-1)%5 == 0)
		{
			RewardArray[8] = value;
			rewardTriggered = true;
		}
		else if(level > 26 && (level-2)%5 == 0)
		{
			RewardArray[8] = value;
			rewardTriggered = true;
		}
		return rewardTriggered;
	}
	
	/// <summary>
	/// Gift refills come at levels 11, 17 and 22, then at levels ending in 3 or 8 above 22 (23,
	/// 28…).
	/// </summary>
	bool SldProvideBonusReffilForGift(int value)
	{
		bool rewardTriggered = false;
		if(level == 11 || level == 17 || level == 22)
		{
			RewardArray[9] = value;
			rewardTriggered = true;
		}
		else if(level > 22 && (level-3)%5 == 0)
		{
			RewardArray[9] = value;
			rewardTriggered = true;
		}
		return rewardTriggered;
	}
	
	/// <summary>
	/// Levels 7, 12 and 18 give fixed coins. Above 21, every level ending in 4 or 9 gives 100 per
	/// started tens digit. For example, level 24 gives (24/10+1)*100 = 300 and level 34 gives 400.
	/// </summary>
	void CheckBonusCoin()
	{
		int value = 0;
		if(level == 7)
		{
			value = 100;
		}
		else if(level == 12 || level == 18)
		{
			value = 200;
		}
		else if(level > 21 && (level+1)%5 == 0)
		{
			value = ((level/10)+1) * 100;
		}
		if(value != 0)
		{
			if(levelUpObj)
			{
				PlayerPrefs.SetInt("coin",(PlayerPrefs.GetInt("coin") + value));
				// Refreshes the on-screen coin counter only when the gameplay screen object
				// exists.
				if(GameObject.Find("GamePlayScreen")) GameObject.Find("GamePlayScreen").GetComponent<GamePlayManagerScript>().SetCoinValue();
			}
			// Recorded even without the popup object so the coin icon is still shown.
			RewardArray[10] = value;
		}
	}
	
	/// <summary>
	/// Returns the new unlocked dress count at the levels where it rises. These thresholds match
	/// DressScript.TotalUnlockedDress.
	/// </summary>
	bool IsDressUnlockedAtLevel()
	{
		bool isUnlocked = false;
		if(level == 10)
		{
			RewardArray[0] = 4;
			isUnlocked = true;
		}
		else if(level == 23)
		{
			RewardArray[0] = 6;
			isUnlocked = true;
		}
		else if(level == 40)
		{
			RewardArray[0] = 8;
			isUnlocked = true;
		}
		else if(level == 60)
		{
			RewardArray[0] = 10;
			isUnlocked = true;
		}
		return isUnlocked;
	}
	
	/// <summary>
	/// Cap thresholds 10, 23, 40, 60 and 80 match CapScript.TotalUnlockedCap.
	/// </summary>
	bool IsCapUnlockedAtLevel()
	{
		bool isUnlocked = false;
		if(level == 10)
		{
			RewardArray[1] = 4;
			isUnlocked = true;
		}
		else if(level == 23)
		{
			RewardArray[1] = 6;
			isUnlocked = true;
		}
		else if(level == 40)
		{
			RewardArray[1] = 8;
			isUnlocked = true;
		}
		else if(level == 60)
		{
			RewardArray[1] = 10;
			isUnlocked = true;
		}
		else if(level == 80)
		{
			RewardArray[1] = 12;
			isUnlocked = true;
		}
		return isUnlocked;
	}
	
	bool IsGlassUnlockedAtLevel()
	{
		bool isUnlocked = false;
		if(level == 2)
		{
			RewardArray[2] = 2;
			isUnlocked = true;
		}
		else if(level == 13)
		{
			RewardArray[2] = 4;
			isUnlocked = true;
		}
		else if(level == 27)
		{
			RewardArray[2] = 6;
			isUnlocked = true;
		}
		else if(level == 45)
		{
			RewardArray[2] = 8;
			isUnlocked = true;
		}
		else if(level == 65)
		{
			RewardArray[2] = 10;
			isUnlocked = true;
		}
		else if(level == 85)
		{
			RewardArray[2] = 12;
			isUnlocked = true;
		}
		return isUnlocked;
	}
	
	bool IsScarfUnlockedAtLevel()
	{
		bool isUnlocked = false;
		if(level == 4)
		{
			RewardArray[3] = 2;
			isUnlocked = true;
		}
		else if(level == 16)
		{
			RewardArray[3] = 4;
			isUnlocked = true;
		}
		else if(level == 31)
		{
			RewardArray[3] = 6;
			isUnlocked = true;
		}
		else if(level == 50)
		{
			RewardArray[3] = 8;
			isUnlocked = true;
		}
		else if(level == 70)
		{
			RewardArray[3] = 10;
			isUnlocked = true;
		}
		else if(level == 90)
		{
			RewardArray[3] = 12;
			isUnlocked = true;
		}
		return isUnlocked;
	}
	
	bool IsGiftUnlockedAtLevel()
	{
		bool isUnlocked = false;
		if(level == 6)
		{
			RewardArray[4] = 2;
			isUnlocked = true;
		}
		else if(level == 19)
		{
			RewardArray[4] = 4;
			isUnlocked = true;
		}
		else if(level == 35)
		{
			RewardArray[4] = 6;
			isUnlocked = true;
		}
		else if(level == 55)
		{
			RewardArray[4] = 8;
			isUnlocked = true;
		}
		else if(level == 75)
		{
			RewardArray[4] = 10;
			isUnlocked = true;
		}
		else if(level == 95)
		{
			RewardArray[4] = 12;
			isUnlocked = true;
		}
		return isUnlocked;
	}
	
	/// <summary>
	/// The slot cursor i advances once per image used, so rewards fill slots in the fixed order
	/// dress, cap, glass, scarf, gift, then refills, then coin.
	/// </summary>
	public void SetRewardsStatus(int[] rewardArray)//to set the texture in level up screen as per the rewards passed
	{
		int i = 0;
		if(rewardArray[0] != 0) // for dress , prev -> rewardArray[0] - 1 , current -> rewardArray[0]
		{
			unlockImage[i].SetActive(true);
			// The previous item is the one just below the new count; for example, a count of 4
			// shows shirt_3 beside shirt_4.
			unlockImage[i++].renderer.material.mainTexture = (Texture2D)Resources.Load("Shirts/shirt_"+(rewardArray[0]-1));
			
			unlockImage[i].SetActive(true);
			unlockImage[i++].renderer.material.mainTexture = (Texture2D)Resources.Load("Shirts/shirt_"+(rewardArray[0]));
		}
		if(rewardArray[1] != 0) // for cap , prev -> rewardArray[1] - 1 , current -> rewardArray[1]
		{
			unlockImage[i].SetActive(true);
			unlockImage[i++].renderer.material.mainTexture = (Texture2D)Resources.Load("Caps/cap_"+(rewardArray[1]-1));
			
			unlockImage[i].SetActive(true);
			unlockImage[i++].renderer.material.mainTexture = (Texture2D)Resources.Load("Caps/cap_"+(rewardArray[1]));
		}
		if(rewardArray[2] != 0) // for glass , prev -> rewardArray[2] - 1 , current -> rewardArray[2]
		{
			unlockImage[i].SetActive(true);
			unlockImage[i++].renderer.material.mainTexture = (Texture2D)Resources.Load("Glasses/glass_"+(rewardArray[2]-1));
			
			unlockImage[i].SetActive(true);
			unlockImage[i++].renderer.material.mainTexture = (Texture2D)Resources.Load("Glasses/glass_"+(rewardArray[2]));
		}
		if(rewardArray[3] != 0) // for scarf , prev -> rewardArray[3] - 1 , current -> rewardArray[3]
		{
			unlockImage[i].SetActive(true);
			unlockImage[i++].renderer.material.mainTexture = (Texture2D)Resources.Load("Scarfs/scarf_"+(rewardArray[3]-1));
			
			unlockImage[i].SetActive(true);
			unlockImage[i++].renderer.material.mainTexture = (Texture2D)Resources.Load("Scarfs/scarf_"+(rewardArray[3]));
		}
		if(rewardArray[4] != 0) // for gift , prev -> rewardArray[4] - 1 , current -> rewardArray[4]
		{
			unlockImage[i].SetActive(true);
			unlockImage[i++].renderer.material.mainTexture = (Texture2D)Resources.Load("Gifts/gift_"+(rewardArray[4]-1));
			
			unlockImage[i].SetActive(true);
			unlockImage[i++].renderer.material.mainTexture = (Texture2D)Resources.Load("Gifts/gift_"+(rewardArray[4]));
		}
		if(rewardArray[5] != 0) // for dress reffil , value rewardArray[5] = 2
		{
			unlockImage[i].SetActive(true);
			unlockImage[i++].renderer.material.mainTexture = (Texture2D)Resources.Load("Buttons/ShirtBtn");
		}
		if(rewardArray[6] != 0) // for cap reffil , value rewardArray[6] = 2
		{
			unlockImage[i].SetActive(true);
			unlockImage[i++].renderer.material.mainTexture = (Texture2D)Resources.Load("Buttons/CapBtn");
		}
		if(rewardArray[7] != 0) // for glass reffil , value rewardArray[7] = 2
		{
			unlockImage[i].SetActive(true);
			unlockImage[i++].renderer.material.mainTexture = (Texture2D)Resources.Load("Buttons/GlassBtn");
		}
		if(rewardArray[8] != 0) // for scarf reffil , value rewardArray[8] = 2
		{
			unlockImage[i].SetActive(true);
			unlockImage[i++].renderer.material.mainTexture = (Texture2D)Resources.Load("Buttons/ScarfBtn");
		}
		if(rewardArray[9] != 0) // for gift reffil , value rewardArray[9] = 2
		{
			unlockImage[i].SetActive(true);
			unlockImage[i++].renderer.material.mainTexture = (Texture2D)Resources.Load("Buttons/GiftBtn");
		}
		if(rewardArray[10] != 0) // for coin
		{
			// The coin slot keeps whatever texture it already has.
			unlockImage[i++].SetActive(true);
		}
		
		// Exactly two slots means either one unlock pair or two single rewards; they are spread to
		// x = -1.2 and 1.2 at the first slot's height.
		if(i == 2)
		{
			// Refill button textures have no underscore in their names, unlike the numbered item
			// textures, so only those slots get their first child shown.
			if(!unlockImage[0].renderer.material.mainTexture.name.Contains("_"))
				unlockImage[0].transform.GetChild(0).gameObject.SetActive(true);
			if(!unlockImage[1].renderer.material.mainTexture.name.Contains("_"))
				unlockImage[1].transform.GetChild(0).gameObject.SetActive(true);
			float posY = unlockImage[0].transform.localPosition.y;
			unlockImage[0].transform.localPosition = new Vector3(-1.2f,posY,0);
			unlockImage[1].transform.localPosition = new Vector3(1.2f,posY,0);
		}
		else if(i == 1 && !unlockImage[0].renderer.material.mainTexture.name.Contains("_"))
		{
			unlockImage[0].transform.GetChild(0).gameObject.SetActive(true);
			unlockImage[0].transform.GetChild(0).localPosition = new Vector3(1f,0,-4.19f);
			unlockImage[0].transform.GetChild(0).GetComponent<TextMesh>().text = rewardArray[10].ToString();
			float posY = unlockImage[0].transform.localPosition.y;
			unlockImage[0].transform.localPosition = new Vector3(-0.7f,posY,0);
			unlockImage[0].transform.localScale = new Vector3(1.5f,1.5f,1);
		}
	}
}
