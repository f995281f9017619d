/*
 * Records each served order in persistent PlayerPrefs counters and turns those counters into
 * tiered achievement reports. StoreValueForAchievement is the entry point. It adds one to the
 * served count for a dog id and adds to the running star and coin totals. It then runs the four
 * CheckAndSet methods in order and finally sends the star total as a score. Every category keeps a
 * tier marker in PlayerPrefs that goes from 0 to 3. A check fires only when its counter has
 * reached the next threshold and the marker equals the tier below; it then advances the marker and
 * sends the matching achievement id, so each tier is sent at most once.
 */
using UnityEngine;

public class AchievementScript : MonoBehaviour
{	
	public AchievementScript ()
	{
	}
	// Use this for initialization
	void Start () 
	{
	}
		
	// Update is called once per frame
	void Update ()
	{
	}
		
	/// <summary>
	/// dogId picks which Dog{n}ServedCount key is incremented. The character check reads only ids 1
	/// to 5, so orders for other ids are counted but never earn a tier. starVal and coinVal are
	/// added exactly as given, so a negative value lowers the totals.
	/// </summary>
	public void StoreValueForAchievement(int dogId , int starVal , int coinVal)
	{
		// PlayerPrefs.GetInt returns 0 for a key that was never set, so the first order for a dog
		// stores 1.
		PlayerPrefs.SetInt("Dog" + dogId + "ServedCount" , (PlayerPrefs.GetInt("Dog" + dogId + "ServedCount") + 1));
		// The star total is cumulative across all orders and feeds both the star tiers and the
		// score sent at the end of this method.
		PlayerPrefs.SetInt("AchievementStar" , PlayerPrefs.GetInt("AchievementStar") + starVal);
		PlayerPrefs.SetInt("AchievementCoin" , PlayerPrefs.GetInt("AchievementCoin") + coinVal);
		
		print("Achievestarval------->" + PlayerPrefs.GetInt("AchievementStar") + "    AchievecoinVal------>" + PlayerPrefs.GetInt("AchievementCoin") + "   deleted order count" + PlayerPrefs.GetInt("DeletedOrderCount"));
		// The counters are written before these checks run, so each check sees totals that already
		// include this order.
		CheckAndSetAchievementForCharacters();
		CheckAndSetAchievementForCostumes();
		CheckAndSetAchievementForStarCoin();
		// CheckAndSetAchievementLevel reads level and DayOrderServed, which this class never
		// writes, so its result depends on values stored before this call.
		CheckAndSetAchievementLevel();

		// The score request carries the star total after this order's starVal has been added.
		GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Score , string.Empty , null ,PlayerPrefs.GetInt("AchievementStar"));
	}
		
		/// <summary>
		/// Each dog has its own else-if chain, so one call grants at most one tier per dog. Dogs 1
		/// and 2 use thresholds of 50, 500 and 1000 served; dogs 3 to 5 use 25, 100 and 500.
		/// </summary>
		public void CheckAndSetAchievementForCharacters()
		{
				// The marker test makes each tier fire once. After tier 1 sets Dog1AchievedCount
				// to 1, this branch is skipped even though the count stays at 50 or more. Once the
				// marker is 3, no branch in the chain matches again.
				if(PlayerPrefs.GetInt("Dog1ServedCount") >= 50 && PlayerPrefs.GetInt("Dog1AchievedCount") == 0)
				{
						PlayerPrefs.SetInt("Dog1AchievedCount" , 1);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_DOG1_TIER1" , null , 0);
				}
				else if(PlayerPrefs.GetInt("Dog1ServedCount") >= 500 && PlayerPrefs.GetInt("Dog1AchievedCount") == 1)
				{
						// Served counts rise by one per call, so with tier 1 recorded this tier is
						// granted on the call that brings this dog's count to 500.
						PlayerPrefs.SetInt("Dog1AchievedCount" , 2);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_DOG1_TIER2" , null , 0);
				}
				else if(PlayerPrefs.GetInt("Dog1ServedCount") >= 1000 && PlayerPrefs.GetInt("Dog1AchievedCount") == 2)
				{
						PlayerPrefs.SetInt("Dog1AchievedCount" , 3);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_DOG1_TIER3" , null , 0);
				}
		
				if(PlayerPrefs.GetInt("Dog2ServedCount") >= 50 && PlayerPrefs.GetInt("Dog2AchievedCount") == 0)
				{
						PlayerPrefs.SetInt("Dog2AchievedCount" , 1);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_DOG2_TIER1" , null , 0);
				}
				else if(PlayerPrefs.GetInt("Dog2ServedCount") >= 500 && PlayerPrefs.GetInt("Dog2AchievedCount") == 1)
				{
						PlayerPrefs.SetInt("Dog2AchievedCount" , 2);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_DOG2_TIER2" , null , 0);
				}
				else if(PlayerPrefs.GetInt("Dog2ServedCount") >= 1000 && PlayerPrefs.GetInt("Dog2AchievedCount") == 2)
				{
						PlayerPrefs.SetInt("Dog2AchievedCount" , 3);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_DOG2_TIER3" , null , 0);
				}
		
				if(PlayerPrefs.GetInt("Dog3ServedCount") >= 25 && PlayerPrefs.GetInt("Dog3AchievedCount") == 0)
				{
						PlayerPrefs.SetInt("Dog3AchievedCount" , 1);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_DOG3_TIER1" , null , 0);
				}
				else if(PlayerPrefs.GetInt("Dog3ServedCount") >= 100 && PlayerPrefs.GetInt("Dog3AchievedCount") == 1)
				{
						PlayerPrefs.SetInt("Dog3AchievedCount" , 2);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_DOG3_TIER2" , null , 0);
				}
				else if(PlayerPrefs.GetInt("Dog3ServedCount") >= 500 && PlayerPrefs.GetInt("Dog3AchievedCount") == 2)
				{
						PlayerPrefs.SetInt("Dog3AchievedCount" , 3);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_DOG3_TIER3" , null , 0);
				}
		
				if(PlayerPrefs.GetInt("Dog4ServedCount") >= 25 && PlayerPrefs.GetInt("Dog4AchievedCount") == 0)
				{
						PlayerPrefs.SetInt("Dog4AchievedCount" , 1);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_DOG4_TIER1" , null , 0);
				}
				else if(PlayerPrefs.GetInt("Dog4ServedCount") >= 100 && PlayerPrefs.GetInt("Dog4AchievedCount") == 1)
				{
						PlayerPrefs.SetInt("Dog4AchievedCount" , 2);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_DOG4_TIER2" , null , 0);
				}
				else if(PlayerPrefs.GetInt("Dog4ServedCount") >= 500 && PlayerPrefs.GetInt("Dog4AchievedCount") == 2)
				{
						PlayerPrefs.SetInt("Dog4AchievedCount" , 3);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_DOG4_TIER3" , null , 0);
				}
		
				if(PlayerPrefs.GetInt("Dog5ServedCount") >= 25 && PlayerPrefs.GetInt("Dog5AchievedCount") == 0)
				{
						PlayerPrefs.SetInt("Dog5AchievedCount" , 1);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_DOG5_TIER1" , null , 0);
				}
				else if(PlayerPrefs.GetInt("Dog5ServedCount") >= 100 && PlayerPrefs.GetInt("Dog5AchievedCount") == 1)
				{
						PlayerPrefs.SetInt("Dog5AchievedCount" , 2);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_DOG5_TIER2" , null , 0);
				}
				else if(PlayerPrefs.GetInt("Dog5ServedCount") >= 500 && PlayerPrefs.GetInt("Dog5AchievedCount") == 2)
				{
						PlayerPrefs.SetInt("Dog5AchievedCount" , 3);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_DOG5_TIER3" , null , 0);
				}
		}
		
		
		/// <summary>
		/// Reads the applied counts for shirts, caps, glasses, scarves and gifts; this class never
		/// writes them. Shirts use 50, 500 and 1000, and the other four use 25, 250 and 500. Key
		/// strings such as AppliedScrafCount are matched exactly, and a key that was never set
		/// reads as 0, so changing a key makes that category start from zero.
		/// </summary>
		public void CheckAndSetAchievementForCostumes()
		{
				// Each costume runs its own chain, so one call can grant tiers for several
				// costumes at once, but only one tier per costume.
				if(PlayerPrefs.GetInt("AppliedShirtCount") >= 50 && PlayerPrefs.GetInt("AppliedShirtAchievedCount") == 0)
				{
						PlayerPrefs.SetInt("AppliedShirtAchievedCount" , 1);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_SHIRT_TIER1" , null , 0);
				}
				else if(PlayerPrefs.GetInt("AppliedShirtCount") >= 500 && PlayerPrefs.GetInt("AppliedShirtAchievedCount") == 1)
				{
						PlayerPrefs.SetInt("AppliedShirtAchievedCount" , 2);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_SHIRT_TIER2" , null , 0);
				}
				else if(PlayerPrefs.GetInt("AppliedShirtCount") >= 1000 && PlayerPrefs.GetInt("AppliedShirtAchievedCount") == 2)
				{
						PlayerPrefs.SetInt("AppliedShirtAchievedCount" , 3);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_SHIRT_TIER3" , null , 0);
				}
		
				if(PlayerPrefs.GetInt("AppliedCapCount") >= 25 && PlayerPrefs.GetInt("AppliedCapAchievedCount") == 0)
				{
						PlayerPrefs.SetInt("AppliedCapAchievedCount" , 1);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_CAP_TIER1" , null , 0);
				}
				else if(PlayerPrefs.GetInt("AppliedCapCount") >= 250 && PlayerPrefs.GetInt("AppliedCapAchievedCount") == 1)
				{
						PlayerPrefs.SetInt("AppliedCapAchievedCount" , 2);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_CAP_TIER2" , null , 0);
				}
				else if(PlayerPrefs.GetInt("AppliedCapCount") >= 500 && PlayerPrefs.GetInt("AppliedCapAchievedCount") == 2)
				{
						PlayerPrefs.SetInt("AppliedCapAchievedCount" , 3);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_CAP_TIER3" , null , 0);
				}
		
				if(PlayerPrefs.GetInt("AppliedGlassCount") >= 25 && PlayerPrefs.GetInt("AppliedGlassAchievedCount" ) == 0)
				{
						PlayerPrefs.SetInt("AppliedGlassAchievedCount" , 1);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_GLASS_TIER1" , null , 0);
				}
				else if(PlayerPrefs.GetInt("AppliedGlassCount") >= 250 && PlayerPrefs.GetInt("AppliedGlassAchievedCount" ) == 1)
				{
						PlayerPrefs.SetInt("AppliedGlassAchievedCount" , 2);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_GLASS_TIER2" , null , 0);
				}
				else if(PlayerPrefs.GetInt("AppliedGlassCount") >= 500 && PlayerPrefs.GetInt("AppliedGlassAchievedCount" ) == 2)
				{
						PlayerPrefs.SetInt("AppliedGlassAchievedCount" , 3);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_GLASS_TIER3" , null , 0);
				}
		
				if(PlayerPrefs.GetInt("AppliedScrafCount") >= 25 && PlayerPrefs.GetInt("AppliedScrafAchievedCount") == 0)
				{
						PlayerPrefs.SetInt("AppliedScrafAchievedCount" , 1);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_SCARF_TIER1" , null , 0);
				}
				else if(PlayerPrefs.GetInt("AppliedScrafCount") >= 250 && PlayerPrefs.GetInt("AppliedScrafAchievedCount") == 1)
				{
						PlayerPrefs.SetInt("AppliedScrafAchievedCount" , 2);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_SCARF_TIER2" , null , 0);
				}
				else if(PlayerPrefs.GetInt("AppliedScrafCount") >= 500 && PlayerPrefs.GetInt("AppliedScrafAchievedCount") == 2)
				{
						PlayerPrefs.SetInt("AppliedScrafAchievedCount" , 3);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_SCARF_TIER3" , null , 0);
				}
		
				if(PlayerPrefs.GetInt("AppliedGiftCount") >= 25 && PlayerPrefs.GetInt("AppliedGiftAchievedCount") == 0)
				{
						PlayerPrefs.SetInt("AppliedGiftAchievedCount" , 1);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_GIFT_TIER1" , null , 0);
				}
				else if(PlayerPrefs.GetInt("AppliedGiftCount") >= 250 && PlayerPrefs.GetInt("AppliedGiftAchievedCount") == 1)
				{
						PlayerPrefs.SetInt("AppliedGiftAchievedCount" , 2);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_GIFT_TIER2" , null , 0);
				}
				else if(PlayerPrefs.GetInt("AppliedGiftCount") >= 500 && PlayerPrefs.GetInt("AppliedGiftAchievedCount") == 2)
				{
						PlayerPrefs.SetInt("AppliedGiftAchievedCount" , 3);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_GIFT_TIER3" , null , 0);
				}
		}
		
		
		/// <summary>
		/// StoreValueForAchievement adds starVal and coinVal whole, so these totals can jump by
		/// more than one threshold in a single call. The else-if chain still grants only one tier
		/// per call. For example, if the star total goes from 400 to 6000, tier 1 is sent now. Tier
		/// 2 is sent on the next call, when the marker is 1 and the total is still at least 5000.
		/// </summary>
		public void CheckAndSetAchievementForStarCoin()
		{
				if(PlayerPrefs.GetInt("AchievementStar") >= 500 && PlayerPrefs.GetInt("AchievedStar") == 0)
				{
						print("star achievement -------------------->");
						PlayerPrefs.SetInt("AchievedStar" , 1);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_STAR_TIER1" , null , 0);
				}
				else if(PlayerPrefs.GetInt("AchievementStar") >= 5000 && PlayerPrefs.GetInt("AchievedStar") == 1)
				{
						PlayerPrefs.SetInt("AchievedStar" , 2);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_STAR_TIER2" , null , 0);
				}
				else if(PlayerPrefs.GetInt("AchievementStar") >= 25000 && PlayerPrefs.GetInt("AchievedStar") == 2)
				{
						PlayerPrefs.SetInt("AchievedStar" , 3);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_STAR_TIER3" , null , 0);
				}
		
				// Coin tiers are 1000, 10000 and 50000, tracked by the AchievedCoin marker in the
				// same way as stars.
				if(PlayerPrefs.GetInt("AchievementCoin") >= 1000 && PlayerPrefs.GetInt("AchievedCoin") == 0)
				{
						print("coin achievement -------------------->");
						PlayerPrefs.SetInt("AchievedCoin" , 1);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_COIN_TIER1" , null , 0);
				}
				else if(PlayerPrefs.GetInt("AchievementCoin") >= 10000 && PlayerPrefs.GetInt("AchievedCoin") == 1)
				{
						PlayerPrefs.SetInt("AchievedCoin" , 2);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_COIN_TIER2" , null , 0);
				}
				else if(PlayerPrefs.GetInt("AchievementCoin") >= 50000 && PlayerPrefs.GetInt("AchievedCoin") == 2)
				{
						PlayerPrefs.SetInt("AchievedCoin" , 3);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_COIN_TIER3" , null , 0);
				}
		}
		
		/// <summary>
		/// Unlike the other checks, both chains here compare with equality rather than a minimum.
		/// </summary>
		public void CheckAndSetAchievementLevel()
		{
				// Tier 1 is sent only on a call made while level is exactly 5. Tier 2 needs
				// LevelAchievedCount to be 1, so it can only follow such a call, and it fires only
				// while level is exactly 15. Tier 3 follows in the same way at level 50.
				if(PlayerPrefs.GetInt("level") == 5 && PlayerPrefs.GetInt("LevelAchievedCount") == 0)
				{
						PlayerPrefs.SetInt("LevelAchievedCount" , 1);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_LEVEL_TIER1" , null , 0);
				}
		
		
				else if(PlayerPrefs.GetInt("level") == 15 && PlayerPrefs.GetInt("LevelAchievedCount") == 1)
				{
						PlayerPrefs.SetInt("LevelAchievedCount" , 2);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_LEVEL_TIER2" , null , 0);
				}
				else if(PlayerPrefs.GetInt("level") == 50 && PlayerPrefs.GetInt("LevelAchievedCount") == 2)
				{
						PlayerPrefs.SetInt("LevelAchievedCount" , 3);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_LEVEL_TIER3" , null , 0);
				}
		
		
				// Order tiers fire only when DayOrderServed equals 25, 100 or 250 at the moment of
				// a call, each one after the previous tier has been recorded.
				if(PlayerPrefs.GetInt("DayOrderServed") == 25 && PlayerPrefs.GetInt("AchievementOrderServed") == 0)
				{
						print("order achievement -------------------->");
						PlayerPrefs.SetInt("AchievementOrderServed" , 1);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_ORDER_TIER1" , null , 0);
				}
				else if(PlayerPrefs.GetInt("DayOrderServed") == 100 && PlayerPrefs.GetInt("AchievementOrderServed") == 1)
				{
						PlayerPrefs.SetInt("AchievementOrderServed" , 2);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_ORDER_TIER2" , null , 0);
				}
				else if(PlayerPrefs.GetInt("DayOrderServed") == 250 && PlayerPrefs.GetInt("AchievementOrderServed") == 2)
				{
						PlayerPrefs.SetInt("AchievementOrderServed" , 3);
						GameCentreHandler.Instance.SendGCRequest(eGAMECENTER_REQ_TYPE.send_Achivement , "ACHIEVEMENT_ID_ORDER_TIER3" , null , 0);
				}
		}
}
