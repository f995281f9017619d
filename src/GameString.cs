/*
 * Keeps one lazily created component that survives scene loads and holds the UI strings for one
 * language. SetLanguage only records the language code. LoadStrings must follow it to read the
 * matching INI text asset from Resources and rebuild a sorted key-to-text map section by section.
 * GetString then looks keys up in that map, which the pop-ups use for their labels, so strings
 * must be loaded before any of them opens.
 */
using UnityEngine;

using System.Collections.Generic;

public class GameString : MonoBehaviour {
	
	/// <summary>
	/// Language code inserted into the resource path. It starts as a single space until SetLanguage
	/// is called.
	/// </summary>
	string mLang = " ";
	
	/// <summary>
	/// Shared by Instance, and null until the first access creates the host object.
	/// </summary>
	static GameString mInstance = null;
	
	void Start(){
		
	}
	public static GameString Instance
	{
		get{
			
			// The first access builds a new GameObject named GameString, keeps it across scene
			// loads and attaches this component, so later calls get that same instance. A
			// GameString component placed in a scene by hand is never stored here.
			if(mInstance == null)
			{
				
				GameObject go = new GameObject();
				go.name = "GameString";
				DontDestroyOnLoad(go);
				mInstance = (GameString)go.AddComponent<GameString>();
				
			}
			
			return mInstance;
		}	
	}
	
	/// <summary>
	/// Changing the language does not reload anything; the map keeps the old strings until
	/// LoadStrings runs again.
	/// </summary>
	public void SetLanguage(string sLang)
	{
		if(mLang != sLang)
		{
			mLang = sLang;
		}
	}
	
	public void LoadStrings() 
	{
		// For a language code xx, the path is Language/xx.ini under a Resources folder.
		string sPath = "Language/"+mLang+".ini";
		print("spath -->"+sPath);
		TextAsset sLangAsset = Resources.Load( sPath ) as TextAsset;
		
		// If no asset is found, the map is left untouched. Previously loaded strings stay, and a
		// failure on the first load leaves the map empty.
		if(sLangAsset != null)  	
		{
			print("sLangAsset != null");
			INIParser mINI = new INIParser();
			mINI.Open (sLangAsset);
			
			// Clearing first is required because Add throws on a key that is already present,
			// which a second LoadStrings call would otherwise hit.
			mStringsMap.Clear();
			
			// Each entry is stored under its own key name and read from the section set just
			// before it, with an English text passed as the last ReadValue argument.
			string mSection = "MAINMENU";
			mStringsMap.Add("MainMenu.Play",mINI.ReadValue (mSection ,"MainMenu.Play","Play"));
			mStringsMap.Add("MainMenu.MoreGames",mINI.ReadValue (mSection ,"MainMenu.MoreGames","More Games"));
			mStringsMap.Add("MainMenu.Name",mINI.ReadValue (mSection ,"MainMenu.Name","PetSalon"));
			mStringsMap.Add("MainMenu.Loading",mINI.ReadValue (mSection ,"MainMenu.Loading","Loading"));
			
			mSection = "GAMERECORD";
			mStringsMap.Add("GameRecord.OrderProcessed",mINI.ReadValue ( mSection ,"GameRecord.OrderProcessed","Total orders processed today"));
			mStringsMap.Add("GameRecord.CoinEarned",mINI.ReadValue ( mSection ,"GameRecord.CoinEarned","Total coins earned today"));
			mStringsMap.Add("GameRecord.StarEarned",mINI.ReadValue ( mSection ,"GameRecord.StarEarned","Total stars earned today"));
			mStringsMap.Add("GameRecord.Reward",mINI.ReadValue ( mSection ,"GameRecord.Reward","Rewards on level completion"));
			
			mSection = "SETTINGS";
			mStringsMap.Add("Settings.Title",mINI.ReadValue ( mSection ,"Settings.Title","Settings"));
			mStringsMap.Add("Settings.ChangeName",mINI.ReadValue ( mSection ,"Settings.ChangeName","Change Name"));
			mStringsMap.Add("Settings.Connected",mINI.ReadValue ( mSection ,"Settings.Connected","Connected"));
			mStringsMap.Add("Settings.DisConnected",mINI.ReadValue ( mSection ,"Settings.DisConnected","DisConnected"));
			mStringsMap.Add("Settings.Language",mINI.ReadValue ( mSection ,"Settings.Language","Language"));
			
			mSection = "COINPURCHASE";
			mStringsMap.Add("CoinPurchase.Title",mINI.ReadValue ( mSection ,"CoinPurchase.Title","GET MORE COINS!"));
			
			mSection = "LANGUAGE";
			mStringsMap.Add("Language.Title",mINI.ReadValue ( mSection ,"Language.Title","SELECT LANGUAGE"));
			
			
			mSection = "INFORMATIONS";
			mStringsMap.Add("Informations.Title",mINI.ReadValue ( mSection ,"Informations.Title","ABOUT"));
			mStringsMap.Add("Informations.InfoLine1",mINI.ReadValue ( mSection ,"Informations.InfoLine1","Pet Salon V.1.0"));
			mStringsMap.Add("Informations.InfoLine2",mINI.ReadValue ( mSection ,"Informations.InfoLine2","TELVATOR Edutainment Pvt Ltd"));
			
			mSection = "ORDERS";
			mStringsMap.Add("Orders.Title",mINI.ReadValue ( mSection ,"Orders.Title","ORDERS"));
			// This text embeds \n escapes directly, rather than the NEWLINE marker that the
			// pop-ups replace.
			mStringsMap.Add("Orders.WaitMessage",mINI.ReadValue ( mSection ,"Orders.WaitMessage","This order isn't\navailable. Wait or\nspeed up!"));
			
			mSection = "GAMEPLAY";
			mStringsMap.Add("GamePlay.Name",mINI.ReadValue ( mSection ,"GamePlay.Name","PetSalon"));
			mStringsMap.Add("GamePlay.Unlock",mINI.ReadValue ( mSection ,"GamePlay.Unlock","Unlocks at Level"));
			
			mSection = "LEVELUP";
			mStringsMap.Add("LevelUp.Title",mINI.ReadValue ( mSection ,"LevelUp.Title","LEVELUP!"));
			mStringsMap.Add("LevelUp.CongText",mINI.ReadValue ( mSection ,"LevelUp.CongText","Congratulations!"));
			mStringsMap.Add("LevelUp.LevelReachMsg",mINI.ReadValue ( mSection ,"LevelUp.LevelReachMsg","You are now at level"));
			mStringsMap.Add("LevelUp.AchievementText",mINI.ReadValue ( mSection ,"LevelUp.AchievementText","Achievements"));
			
			mSection = "REFFIL";
			mStringsMap.Add("Reffil.Reffil",mINI.ReadValue ( mSection ,"Reffil.Reffil","Reffil"));
			mStringsMap.Add("Reffil.ReffilAll",mINI.ReadValue ( mSection ,"Reffil.ReffilAll","ReffilAll!"));
			//==========video ads
			mSection = "VIDEOADS";
			mStringsMap.Add("VideoAds.TitleHead",mINI.ReadValue ( mSection ,"VideoAds.TitleHead","NIGHT AT THE MOVIES"));
			mStringsMap.Add("VideoAds.AfterFourVideos",mINI.ReadValue ( mSection ,"VideoAds.AfterFourVideos","Next reward will be available in"));
			mStringsMap.Add("VideoAds.WatchTrailerText",mINI.ReadValue ( mSection ,"VideoAds.WatchTrailerText","WANT TO COLLECT ANOTHER REWARD?"));
			mStringsMap.Add("VideoAds.RewardText",mINI.ReadValue ( mSection ,"VideoAds.RewardText","Recommended rewards are"));
			mStringsMap.Add("VideoAds.OrText",mINI.ReadValue ( mSection ,"VideoAds.OrText","Or"));
			mStringsMap.Add("VideoAds.ClaimRewardText",mINI.ReadValue ( mSection ,"VideoAds.ClaimRewardText","Claim reward"));
			mStringsMap.Add("VideoAds.YouGotText",mINI.ReadValue ( mSection ,"VideoAds.YouGotText","You got:"));
			mStringsMap.Add("VideoAds.GreatTimeText",mINI.ReadValue ( mSection ,"VideoAds.GreatTimeText","YOU HAD A GREAT TIME!"));
			mStringsMap.Add("VideoAds.ThanksText",mINI.ReadValue ( mSection ,"VideoAds.ThanksText","THANKS FOR WATCHING THE TRAILER!"));
			mStringsMap.Add("VideoAds.AskGiftsFromFriendsText",mINI.ReadValue ( mSection ,"VideoAds.AskGiftsFromFriendsText","For more rewards"));
			mStringsMap.Add("VideoAds.AskFriendsForGiftText",mINI.ReadValue ( mSection ,"VideoAds.AskFriendsForGiftText","Request friends"));
			mStringsMap.Add("VideoAds.NextTrailerText",mINI.ReadValue ( mSection ,"VideoAds.NextTrailerText","We are trying to fetch trailers"));
			
			
			mSection = "TUTORIAL";
			// The tutorial entries pass an empty string instead of an English text.
			mStringsMap.Add("Tutorial.Msg1",mINI.ReadValue ( mSection ,"Tutorial.Msg1",string.Empty));
			mStringsMap.Add("Tutorial.Msg2",mINI.ReadValue ( mSection ,"Tutorial.Msg2",string.Empty));
			mStringsMap.Add("Tutorial.Msg3",mINI.ReadValue ( mSection ,"Tutorial.Msg3",string.Empty));
			mStringsMap.Add("Tutorial.Msg4",mINI.ReadValue ( mSection ,"Tutorial.Msg4",string.Empty));
			mStringsMap.Add("Tutorial.Msg5",mINI.ReadValue ( mSection ,"Tutorial.Msg5",string.Empty));
			mStringsMap.Add("Tutorial.Msg6",mINI.ReadValue ( mSection ,"Tutorial.Msg6",string.Empty));
			mStringsMap.Add("Tutorial.Msg7",mINI.ReadValue ( mSection ,"Tutorial.Msg7",string.Empty));
			mStringsMap.Add("Tutorial.Msg8",mINI.ReadValue ( mSection ,"Tutorial.Msg8",string.Empty));
			
			
			// The parser is closed and the text asset unloaded once every value has been copied
			// into the map.
			mINI.Close();
			Resources.UnloadAsset(sLangAsset);
		}
	}
	
	/// <summary>
	/// Uses the dictionary indexer, so a key that was never added throws KeyNotFoundException
	/// instead of returning a default. This includes any lookup before a successful LoadStrings.
	/// </summary>
	public string GetString(string sKey) 
	{
		return mStringsMap[sKey];
	}
	/// <summary>
	/// Declared after the methods but initialised when the component is created, so it exists
	/// before the first LoadStrings call.
	/// </summary>
	private SortedDictionary<string, string> mStringsMap = new SortedDictionary<string, string>();
	
	// Update is called once per frame
	void Update () {
		
	}
}
