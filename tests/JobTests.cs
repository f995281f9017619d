/*
 * Drives the game through whole player tasks, one xUnit fact each. Every test begins with
 * Play.FirstLaunch or Play.Menu, which delete the saved PlayerPrefs file and, for Menu, store the
 * setup's values before a restart. The test then taps named scene objects, waits game seconds, and
 * checks objects, texts, textures, saved PlayerPrefs values and lines captured in Play.Log. The
 * small static helpers forward to Play so the bodies read as player steps. All tests share one
 * scene and one prefs file, so each one rebuilds its own state first and never relies on an
 * earlier test.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>One short test a job of GUIDE.md, as a player reaches it from the example.</summary>
public class JobTests
{
	/// <summary>
	/// Forwards to Play.Tap, which fails the test when no active object of that name can be tapped,
	/// then waits the given game seconds (half a second by default) so popups and animations settle
	/// before the next check.
	/// </summary>
	static void Tap(string name, float wait = 0.5f) { Play.Tap(name, wait); }
	static GameObject Find(string name) { return Play.Find(name); }
	static string Text(string name) { return Play.Text(name); }
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a key never set, and several asserts below rely on that
	/// zero.
	/// </summary>
	static int Int(string key) { return PlayerPrefs.GetInt(key); }

	/// <summary>
	/// Six distinct orders in the comma format the tests read back from the DataOfOrder keys. Each
	/// one fits the ranges that Orders_FitTheLevel checks for rolled orders: pet 1 or 2, the first
	/// two items at most 2, the rest 0. Play.Orders stores them with coin values 10 to 15, so slot
	/// 1 gets 10.
	/// </summary>
	static readonly string[] OneDress = { "1,1,0,0,0,0", "1,2,0,0,0,0", "2,1,0,0,0,0", "2,2,0,0,0,0", "1,1,2,0,0,0", "2,2,1,0,0,0" };

	[Fact]
	public void StartUp_LoadsGameSceneStringsDefaultsLanguagePopupAndMusic()
	{
		// The launch starts with no saved prefs, so the defaults written at startup can be checked
		// directly.
		Play.FirstLaunch();
		Assert.NotNull(Find("MainMenu"));
		Assert.Equal("Play", Text("PlayText"));
		Assert.Equal(1, Int("level"));
		Assert.Equal(1, Int("TutorialActive"));
		// ShirtUsedBy holds one use count per shirt, ten entries of 5 at first; other tests parse
		// and change it as comma-separated integers.
		Assert.Equal("5,5,5,5,5,5,5,5,5,5", PlayerPrefs.GetString("ShirtUsedBy"));
		Assert.NotNull(Find("LanguagePopUp(Clone)"));
		// Play points Engine.log at Log.Add, so sounds and platform calls are checked by their
		// exact logged text.
		Assert.True(Play.Logged("sound: play Tune"));
	}

	[Fact]
	public void LanguageFiles_FillEveryKeyThatLoadStringsReads()
	{
		Play.FirstLaunch();
		GameObject holder = new GameObject();
		// The private FileName array is read by reflection from a fresh component, so the test
		// walks the same language list the popup offers.
		string[] files = (string[])typeof(LanguageSelectPopupScript).GetField("FileName", BindingFlags.NonPublic | BindingFlags.Instance)
			.GetValue(holder.AddComponent<LanguageSelectPopupScript>());
		Assert.Equal(17, files.Length);
		foreach (string file in files)
		{
			GameString.Instance.SetLanguage(file);
			GameString.Instance.LoadStrings();
			// Only lines holding '=' count as pairs. The key is the text before the first '=' and
			// the value is everything after it, so 'a=b=c' gives key 'a' and value 'b=c'.
			string[] pairs = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Language", file + ".ini.txt")).Where(l => l.Contains("=")).ToArray();
			// Requiring 48 pairs per file ties every language to the same key count.
			Assert.Equal(48, pairs.Length);
			foreach (string pair in pairs)
				Assert.Equal(pair.Substring(pair.IndexOf('=') + 1), GameString.Instance.GetString(pair.Substring(0, pair.IndexOf('='))));
		}
	}

	[Fact]
	public void Language_ListScrollsAndAChoiceIsSavedReloadedAndShown()
	{
		Play.Menu();
		Tap("SettingBtn", 1);
		Tap("LanguageBtn", 1);
		// The popup shows one button per language file, 17 like the FileName array. The tick
		// mark's parent tag is the chosen button's number, which is 1 before any choice.
		Assert.Equal(17, Find("LanguageBtns").transform.childCount);
		Assert.Equal("1", Find("TickMark").transform.parent.tag);
		float y = Find("LanguageBtns").transform.localPosition.y;
		// A drag on the text base must scroll the list, seen as a higher y than before.
		Host.Drag("TextBase", 2);
		Assert.True(Find("LanguageBtns").transform.localPosition.y > y);
		// Btn#3 is the third language. Choosing it saves the language and relabels the menu's play
		// text.
		Tap("Btn#3", 3);
		Assert.Equal("German", PlayerPrefs.GetString("Language"));
		Assert.Equal("Spielen", Text("PlayText"));
		Tap("SettingBtn", 1);
		Tap("LanguageBtn", 1);
		// On reopening, the tick sits on the saved choice, so the choice survives the popup being
		// built again.
		Assert.Equal("3", Find("TickMark").transform.parent.tag);
		Tap("CloseBtn", 1);
		// Closing the language popup leaves the settings popup underneath still open.
		Assert.NotNull(Find("SettingPopUp(Clone)"));
	}

	[Fact]
	public void Settings_SwitchMusicAndSoundAndNameTheSalon()
	{
		Play.Menu();
		Tap("SettingBtn", 1);
		Tap("MusicBtn");
		Assert.Equal(0, Int("musicStatus"));
		Assert.True(Play.Logged("sound: stop Tune"));
		Assert.Equal("MusicOff", Play.Texture("MusicBtn"));
		Tap("SoundEffectBtn");
		Assert.Equal(0, Int("soundStatus"));
		// The log is cleared so the next check sees only what the salon button logs, and it must
		// log no click sound.
		Play.Log.Clear();
		Tap("SalonBtn");
		Assert.DoesNotContain("sound: play BtnClick", Play.Log);
		// The typed name carries spaces around it and runs long; the expected title equals the
		// trimmed text's first 32 characters, so ' Studio' falls away.
		Host.Type("  Happy Paws Grooming And Dress Up Studio ");
		Host.Wait(0.5f);
		Assert.Equal("Happy Paws Grooming And Dress Up", PlayerPrefs.GetString("GameTitle"));
		Assert.Equal("Happy Paws Grooming And Dress Up", Text("GameTitle"));
		Assert.Null(Find("SettingPopUp(Clone)"));
		Tap("SettingBtn", 1);
		Tap("SalonBtn");
		// A name made only of spaces falls back to the title PetSalon.
		Host.Type("   ");
		Host.Wait(0.5f);
		Assert.Equal("PetSalon", PlayerPrefs.GetString("GameTitle"));
		Tap("SettingBtn", 1);
		Tap("LanguageBtn", 1);
		Assert.NotNull(Find("LanguagePopUp(Clone)"));
		Tap("CloseBtn", 1);
		// The first close shuts the language popup and the second shuts settings, so the More
		// Games tap reaches the menu.
		Tap("CloseBtn", 1);
		Tap("MoreGamesBtn");
		Assert.True(Play.Logged("platform: MoreGames ''"));
	}

	[Fact]
	public void CoinPacks_SendTheirPurchaseUnpaidAndGiveTouchBack()
	{
		// Seeded orders make the order screen show known orders instead of rolling new ones.
		Play.Menu(() => Play.Orders(OneDress));
		Tap("CoinBtn", 1);
		Tap("CoinBase#2");
		// The pack tap logs its index as the purchase argument. Left unpaid, it adds no coins and
		// the popup closes.
		Assert.True(Play.Logged("platform: InAppConsumable '2'"));
		Assert.Null(Find("CoinPurchasePopUp(Clone)"));
		Assert.Equal(0, Int("coin"));
		Tap("MoreGamesBtn");
		Assert.True(Play.Logged("platform: MoreGames ''"));
		// Inside the game, the shop button opens the same coin popup. After it closes, the item
		// panel toggle still responds, seen as the tag changing to 2.
		Play.PlayOrder(1);
		Tap("ShopBtn", 1);
		Assert.NotNull(Find("CoinPurchasePopUp(Clone)"));
		Tap("CloseBtn", 1);
		Tap("PopUpBtn", 1);
		Assert.Equal("2", Find("ScrollerPopUp").tag);
	}

	[Fact]
	public void DailyRecord_ShowsTodayTheLevelBarAndNextRewardsAndResetsOnANewDay()
	{
		Play.Menu(() =>
		{
			PlayerPrefs.SetInt("star", 25);
			PlayerPrefs.SetInt("DayCoinEarned", 40);
			PlayerPrefs.SetInt("DayStarEarned", 25);
			PlayerPrefs.SetInt("DayOrderServed", 3);
		});
		Tap("StarBtn", 1);
		Assert.Equal("40", Text("CoinEarnedText"));
		Assert.Equal("25", Text("StarEarnedText"));
		Assert.Equal("3", Text("OrderServedText"));
		// The star text shows the saved stars over the level's target, 25 of 50 here.
		Assert.Equal("25/50", Text("CurrentStarText"));
		Assert.Equal(0f, Find("GameCentrePopUp(Clone)/BarMask").transform.localPosition.x, 3);
		Assert.Equal("glass_1", Play.Texture("RewardImage1"));
		Assert.Equal("glass_2", Play.Texture("RewardImage2"));
		Tap("CloseBtn", 1);
		Assert.Null(Find("GameCentrePopUp(Clone)"));
		// Moving the saved year back one makes the record see a new day. Opening it again zeroes
		// the day counters and stores the current year.
		PlayerPrefs.SetInt("Year", DateTime.Now.Year - 1);
		Tap("StarBtn", 1);
		Assert.Equal("0", Text("CoinEarnedText"));
		Assert.Equal(DateTime.Now.Year, Int("Year"));
	}

	[Fact]
	public void About_ShowsTitleAndTwoLinesThenClosesAndGivesTouchBack()
	{
		Play.Menu();
		Tap("InfoCreditBtn", 1);
		Assert.Equal("ABOUT", Text("InfoCreditPopUp(Clone)/Title"));
		Assert.Equal("Version 1.0", Text("InfoLine1"));
		Assert.Equal("Thank you for playing!", Text("InfoLine2"));
		Tap("CloseBtn", 1);
		Assert.Null(Find("InfoCreditPopUp(Clone)"));
		// The More Games call being logged after the close shows that taps reach the menu again.
		Tap("MoreGamesBtn");
		Assert.True(Play.Logged("platform: MoreGames ''"));
	}

	[Fact]
	public void GameCenter_ShowsTheListsAndSendsTheDeletionAchievementOnce()
	{
		// With 9 deletions stored, the first deletion makes 10 and sends the first deletion
		// achievement. The second deletion makes 11 and must send nothing, since the log is
		// cleared between them.
		Play.Menu(() => PlayerPrefs.SetInt("DeletedOrderCount", 9));
		Tap("Achievements");
		Assert.True(Play.Logged("game center: show_Achivement '' 0"));
		Tap("LeaderBoardBtn");
		Assert.True(Play.Logged("game center: show_LeaderBoard '' 0"));
		Tap("PlayBtn", 1);
		Tap("DeleteBtn", 1);
		Assert.True(Play.Logged("game center: send_Achivement 'ACHIEVEMENT_ID_DELETE_ORDERS_1' 0"));
		Play.Log.Clear();
		Tap("OrderObj2");
		Tap("DeleteBtn", 1);
		Assert.Equal(11, Int("DeletedOrderCount"));
		Assert.DoesNotContain(Play.Log, l => l.Contains("DELETE_ORDERS"));
	}

	[Fact]
	public void Platform_RemoveAdsUnpaidOrPaidBannersAnalyticsAndTheFifthOrderAd()
	{
		Play.Menu(() => Play.Orders(OneDress));
		// Opening the menu logs its analytics screen name and a bottom banner.
		Assert.True(Play.Logged("platform: GoogleAnalytics 'MainMenu'"));
		Assert.True(Play.Logged("platform: Show_Banner_Bottom_Ads ''"));
		Tap("RemoveAdsBtn");
		Assert.True(Play.Logged("platform: InAppNonConsumable '0'"));
		Assert.True(Play.Logged("platform: Show_FullScreen_Ads ''"));
		Assert.Equal(0, Int("removeAds"));
		// purchaseResult is the answer the purchase call gets. It is true only for this tap and is
		// put back in finally, so a failed assert cannot leave later tests paid.
		ExternalInterfaceHandler.Instance.purchaseResult = "true";
		try { Tap("RemoveAdsBtn"); }
		finally { ExternalInterfaceHandler.Instance.purchaseResult = "false"; }
		Assert.Equal(1, Int("removeAds"));
		Assert.Null(Find("RemoveAdsBtn"));
		// After a restart the saved removeAds flag keeps the button hidden, and the Videoads
		// button still shows.
		Play.Restart();
		Assert.Null(Find("RemoveAdsBtn"));
		Assert.NotNull(Find("Videoads"));

		Tap("PlayBtn", 1);
		// Five orders are served in a row, picking Item#2 then Item#1 by served % 2 + 1, with six
		// seconds for each serve. The log is cleared before every serve, so only the fifth serve
		// may log the full-screen ad.
		for (int served = 1; served <= 5; served++)
		{
			Play.Log.Clear();
			Tap("PlayBtn", 1);
			Tap("Item#" + (served % 2 + 1));
			Tap("DoneBtn", 6);
			Assert.NotNull(Find("OrderScreen"));
			Assert.Equal(served == 5, Play.Logged("platform: Show_FullScreen_Ads ''"));
		}
	}

	[Fact]
	public void Orders_FitTheLevelWobbleWaitAcrossQuitsAndSpeedUp()
	{
		// 150 coins cover exactly one speed-up, which leaves 50 (a cost of 100), so a second
		// speed-up opens the coin popup.
		Play.Menu(() => PlayerPrefs.SetInt("coin", 150));
		// A fixed seed makes this test's rolled orders repeat from run to run.
		UnityEngine.Random.seed = 2;
		Tap("PlayBtn", 1);
		// No orders are seeded, so the six read back are freshly rolled for level 1.
		string[] orders = Enumerable.Range(1, 6).Select(i => PlayerPrefs.GetString("DataOfOrder" + i)).ToArray();
		Assert.Equal(6, orders.Distinct().Count());
		foreach (string order in orders)
		{
			int[] v = order.Split(',').Select(int.Parse).ToArray();
			Assert.InRange(v[0], 1, 2);
			Assert.True(v[1] <= 2 && v[2] <= 2 && v[3] + v[4] + v[5] == 0, order);
		}
		Assert.Equal(2, orders[0].Split(',').Skip(1).Count(p => p != "0"));
		// The order info shows twice the order's stored coin value.
		Assert.Equal((Int("CoinOfOrder1") * 2).ToString(), Text("OrderInfo1/CoinText"));

		// Tapping an order swings its frame, seen as a negative z angle 0.4 seconds in, and moves
		// the info panel to that order.
		Tap("OrderObj2", 0.4f);
		Assert.True(Find("OrderFrame2").transform.eulerAngles.z < 0);
		Assert.NotNull(Find("OrderInfo2"));
		Assert.Null(Find("OrderInfo1"));
		Host.Wait(1);
		Tap("DeleteBtn", 1);
		Assert.Equal("clock", Play.Texture("OrderObj2"));
		// A deleted order's slot shows a clock, and its timer reads 1 minute 5x seconds after the
		// waits.
		Assert.Matches("1 MIN 5\\d SEC", Text("TimerText"));

		Tap("CloseBtn", 1);
		// With QuitTime a minute in the past, a restart counts the closed time, so under a minute
		// remains.
		PlayerPrefs.SetString("QuitTime", DateTime.Now.AddSeconds(-60).ToString());
		Play.Restart();
		Tap("PlayBtn", 1);
		Assert.Matches("^5\\d SEC$", Text("TimerText"));
		Tap("OrderObj2");
		// A speed-up takes 100 coins, removes the timer and refills the slot with a new dog order.
		Tap("SpeedUpBtn", 1);
		Assert.Equal(50, Int("coin"));
		Assert.Null(Find("Timer(Clone)"));
		Assert.StartsWith("Dog", Play.Texture("OrderObj2"));
		Assert.NotNull(Find("OrderInfo2"));

		// A second delete and speed-up with only 50 coins opens the coin popup and takes nothing.
		Tap("DeleteBtn", 1);
		Tap("SpeedUpBtn", 1);
		Assert.NotNull(Find("CoinPurchasePopUp(Clone)"));
		Assert.Equal(50, Int("coin"));
		// Leaving the coin popup by a pack tap returns to the orders, which can still be played.
		Tap("CoinBase#1", 1);
		Tap("OrderObj1");
		Tap("PlayBtn", 1);
		Assert.NotNull(Find("GamePlayScreen"));
		Assert.Null(Find("OrderScreen"));
	}

	[Fact]
	public void Dressing_PetPanelCategoriesLocksStarsUsesScrollResetEyesAndHome()
	{
		Play.Menu(() => Play.Orders(OneDress[4], OneDress[0], OneDress[1], OneDress[2], OneDress[3], OneDress[5]));
		Play.PlayOrder(1);
		// Order 1 here is OneDress[4], '1,1,2,0,0,0', and the reference pet wears shirt_1 and
		// cap_2.
		Assert.Equal("shirt_1", Play.Texture("ReferenceObjectForGameArea/Dress"));
		Assert.Equal("cap_2", Play.Texture("ReferenceObjectForGameArea/Cap"));
		Assert.NotNull(Find("StarRateInfoObject(Clone)/object1"));

		// PopUpBtn toggles the item panel: tag 2 and x 0 while open, tag 1 and x -5 while shut.
		Tap("PopUpBtn", 1);
		Assert.Equal("2", Find("ScrollerPopUp").tag);
		Assert.Equal(0f, Find("ScrollerPopUp").transform.localPosition.x, 3);
		Tap("PopUpBtn", 1);
		Assert.Equal("1", Find("ScrollerPopUp").tag);
		Assert.Equal(-5f, Find("ScrollerPopUp").transform.localPosition.x, 3);

		Tap("CapSelectBtn");
		Assert.Equal("cap_1", Play.Texture("Item#1"));
		// Items start with 5 uses. Cap 3 is locked at level 1 and its collider is off, so it can't
		// be tapped.
		Assert.Equal("5", Text("UseCount#1"));
		Assert.Equal("Unlocks at \nLevel 10", Text("UseCount#3"));
		Assert.False(Find("Item#3").GetComponent<Collider>().enabled);

		// cap_1, where cap_2 was ordered, shows 3 stars and spends one use, saved as the first
		// CapUsedBy entry; cap_2 then shows all 5.
		Tap("Item#1");
		Assert.Equal(3, Enumerable.Range(1, 5).Count(j => Play.Texture("object1/Star" + j) != null));
		Assert.Equal("4", Text("UseCount#1"));
		Assert.StartsWith("4,5,", PlayerPrefs.GetString("CapUsedBy"));
		Tap("Item#2");
		Assert.Equal(5, Enumerable.Range(1, 5).Count(j => Play.Texture("object1/Star" + j) != null));
		Assert.Equal("cap_2", Play.Texture("Character/Cap"));

		Transform row = Find("Item#1").transform.parent;
		float y = row.position.y;
		// A drag scrolls the item row without taking the cap off the pet.
		Host.Drag("Item#1", 1);
		Assert.True(row.position.y > y);
		Assert.NotNull(Find("Character/Cap"));

		// Reset clears the worn cap and hides the done button.
		Tap("ResetBtn");
		Assert.Null(Play.Texture("Character/Cap"));
		Assert.Null(Find("DoneBtn"));

		// The eye texture is sampled on 240 single frames, so the open and blink textures each
		// turn up at least once.
		string[] eyes = new string[240];
		for (int i = 0; i < eyes.Length; i++)
		{
			Host.Frame();
			eyes[i] = Play.Texture("Character/Eye");
		}
		Assert.Contains("EyeOpen", eyes);
		Assert.Contains("EyeBlink", eyes);

		// Home returns to the menu and removes the pet.
		Tap("HomeBtn", 1);
		Assert.NotNull(Find("MainMenu"));
		Assert.Null(Find("Character"));
	}

	[Fact]
	public void Refill_PricesOneOrAllBuysOneOpensCoinsWhenShortAndClosesOnATapElsewhere()
	{
		// Level 10 and 250 coins, with shirt uses '10,0,0,10,...', leave shirts 2 and 3 empty.
		// Refilling one costs 200 and refilling all costs 300.
		Play.Menu(() =>
		{
			Play.Orders(OneDress);
			PlayerPrefs.SetInt("level", 10);
			PlayerPrefs.SetInt("coin", 250);
			PlayerPrefs.SetString("ShirtUsedBy", "10,0,0,10,5,5,5,5,5,5");
		});
		Play.PlayOrder(1);
		Tap("Item#3");
		Assert.Equal("200", Text("Cast"));
		Assert.Equal("300", Text("CastAll"));
		// The press ends after the pointer is cleared, a drag-off that must not buy anything, so
		// the coins stay at 250.
		Engine.Press(Find("ReffilBtn"));
		Host.Frame();
		Engine.pointed = null;
		Host.Frame();
		Engine.Release();
		Host.Wait(1);
		Assert.Equal(250, Int("coin"));
		Tap("ReffilBtn", 1);
		// A real tap pays 200, leaving 50, and refills shirt 3 to 10 uses.
		Assert.Equal(50, Int("coin"));
		Assert.Equal("10", Text("UseCount#3"));
		Assert.Null(Find("ReffilPopUp(Clone)"));

		Tap("Item#2");
		// Refill-all costs 300 against 50 coins, so it opens the coin popup and takes nothing.
		Tap("ReffilAllBtn", 1);
		Assert.NotNull(Find("CoinPurchasePopUp(Clone)"));
		Assert.Equal(50, Int("coin"));
		Tap("CloseBtn", 1);
		Tap("Item#2");
		Assert.NotNull(Find("ReffilPopUp(Clone)"));
		// Tapping the popup's base closes the refill popup.
		Tap("PopUpBase");
		Assert.Null(Find("ReffilPopUp(Clone)"));
	}

	[Fact]
	public void Serving_BanksStarsAndCoinsLevelsUpWithRewardsAndReturnsToOrders()
	{
		Play.Menu(() =>
		{
			// Order 1 is OneDress[4] with a stored coin of 10. Serving it right earns 6 stars, and
			// 45 + 6 passes 50, so the level rises to 2 with stars at 0 and 20 coins banked, twice
			// the stored 10. It is also the 25th order of the day, which sends the first
			// order-tier achievement.
			Play.Orders(OneDress[4], OneDress[1], OneDress[2], OneDress[3], OneDress[0], OneDress[5]);
			PlayerPrefs.SetInt("star", 45);
			PlayerPrefs.SetInt("DayOrderServed", 24);
		});
		Play.PlayOrder(1);
		Tap("Item#1");
		Tap("DoneBtn", 6);
		Assert.Equal(2, Int("level"));
		Assert.Equal(0, Int("star"));
		Assert.Equal(20, Int("coin"));
		Assert.Equal(6, Int("DayStarEarned"));
		Assert.Equal(25, Int("DayOrderServed"));
		Assert.True(Play.Logged("game center: send_Achivement 'ACHIEVEMENT_ID_ORDER_TIER1' 0"));
		Assert.True(Play.Logged("game center: send_Score '' 6"));
		Assert.True(Play.Logged("platform: GoogleAnalytics 'Level2'"));
		Assert.Equal("2", Text("LevelUpPopUp(Clone)/LevelText"));
		Assert.Equal("glass_1", Play.Texture("LevelUpPopUp(Clone)/RewardImage1"));
		Tap("DoneBtn", 1);
		Assert.Null(Find("LevelUpPopUp(Clone)"));
		Assert.NotNull(Find("OrderScreen"));
	}

	[Fact]
	public void Tutorial_GuidesThreeOrdersThenEnds()
	{
		// The first launch keeps the tutorial on, and closing the language popup starts the help
		// texts.
		Play.FirstLaunch();
		Tap("CloseBtn", 1);
		Assert.Equal("Welcome to your salon! \nLet's dress up some pets.", Text("HelpText"));
		Tap("HelpOverlay", 1);
		Assert.Equal("Tap Play to see \nyour orders.", Text("HelpText"));
		Assert.NotNull(Find("HelpArrow"));
		Tap("HelpOverlay", 2);
		// Three guided orders, each with six hint taps and then five seconds for the serve.
		// TutorialLoop counts 1, then 2, then wraps to 0 (loop % 3) as the tutorial ends.
		for (int loop = 1; loop <= 3; loop++)
		{
			for (int hint = 0; hint < 6; hint++) Tap("HelpOverlay", 1.5f);
			Host.Wait(5);
			Assert.Equal(loop % 3, Int("TutorialLoop"));
		}
		Assert.Equal(0, Int("TutorialActive"));
		Assert.Equal("Well done! You are \nready to run your salon.", Text("HelpText"));
		Tap("HelpOverlay", 1);
		Assert.NotNull(Find("OrderScreen"));
		Assert.Null(Find("HelpOverlay"));
	}

	[Fact]
	public void RewardVideos_CheckWatchClaimAskFriendsAndCoolDown()
	{
		Play.Menu();
		Tap("Videoads", 1);
		Assert.True(Play.Logged("platform: CheckVideoBeforeShowing '1'"));
		Assert.NotNull(Find("BeforeVideoScreen"));
		// videoResult is the answer the video check gets. It is false only for this tap and is put
		// back in finally.
		ExternalInterfaceHandler.Instance.videoResult = "false";
		try { Tap("WatchVideoBtn", 5); }
		finally { ExternalInterfaceHandler.Instance.videoResult = "true"; }
		Assert.NotNull(Find("VideoNotAvailable"));
		Tap("CloseBtn", 1);
		Assert.Null(Find("VideoAdsPopUp(Clone)"));
		Tap("Videoads", 1);
		Tap("WatchVideoBtn", 5);
		Assert.True(Play.Logged("platform: ShowVideoAdds '1'"));
		Assert.Equal(0, Int("coin"));
		// Watching shows a reward of 50 to 99 coins in Count but banks nothing until the claim.
		int coin = int.Parse(Text("Count"));
		Assert.InRange(coin, 50, 99);
		Tap("ClaimReward", 1);
		Assert.Equal(coin, Int("coin"));
		Assert.Equal(coin.ToString(), Text("MainMenu/CoinText"));

		// Sums every shirt and cap use count, so a reward that adds one use anywhere raises the
		// total by exactly 1.
		Func<int> uses = () => (PlayerPrefs.GetString("ShirtUsedBy") + "," + PlayerPrefs.GetString("CapUsedBy"))
			.Split(',').Sum(int.Parse);
		int before = uses();
		Tap("WatchVideoBtn", 5);
		Tap("ClaimReward", 1);
		Assert.Equal(before + 1, uses());

		Tap("WatchVideoBtn", 5);
		Tap("ClaimReward", 1);
		// The third claim leads to the ask-friends screen.
		Assert.NotNull(Find("AskFriendsScreen"));
		Assert.Equal("For more rewards", Text("AskGiftsFromFriendsText"));
		Assert.Equal("Request friends", Text("AskFriendsForGiftText"));
		Tap("AskFriendsButton", 1);
		Assert.True(Play.Logged("platform: AskFriends '1'"));
		Tap("WatchVideoBtn", 5);
		Tap("ClaimReward", 1.5f);
		// The fourth claim starts the cooldown: StopVideoAds becomes 1 and the timer shows 29
		// minutes.
		Assert.Equal(1, Int("StopVideoAds"));
		Assert.Equal("29 :", Text("TimeMinutes"));
		// Escape on the video popup asks to quit. After a restart, Videoads still opens the popup.
		Host.Key(KeyCode.Escape);
		Assert.True(Engine.quitRequested);
		Play.Restart();
		Tap("Videoads", 1.5f);
		Assert.NotNull(Find("VideoAdsPopUp(Clone)"));
	}

	[Fact]
	public void ButtonPulse_ScalesToPoint8Then1Point2Then1AndCallsBack()
	{
		Play.Menu();
		Tap("Videoads", 1);
		GameObject btn = Find("WatchVideoBtn");
		// Starting from scale 1 makes the checked values exact: 0.8, then 1.2, then 1 again, five
		// frames apart and to four decimals.
		btn.transform.localScale = Vector3.one;
		Find("VideoAdsPopUp(Clone)").GetComponent<VideoAddsManagerCs>().LevelPageBtnAnimation(btn);
		foreach (float scale in new[] { 0.8f, 1.2f, 1f })
		{
			for (int i = 0; i < 5; i++) Host.Frame();
			Assert.Equal(scale, btn.transform.localScale.x, 4);
			Assert.Equal(scale, btn.transform.localScale.y, 4);
		}
		// After the pulse, both the callback action and the sequence holding it report complete.
		Assert.Equal(ActionState.ActionComplete, Find("VideoAdsPopUp(Clone)").GetComponent<CCallFuncWithObj>().m_eState);
		Assert.Equal(ActionState.ActionComplete, Find("VideoAdsPopUp(Clone)").GetComponent<CSequence>().m_eState);
	}

	[Fact]
	public void BackKey_GoesHomeFromTheGameAndQuitsFromTheMenuUnderTheVideo()
	{
		Play.Menu(() => Play.Orders(OneDress));
		Play.PlayOrder(1);
		// In the game, Escape returns to the menu without asking to quit.
		Host.Key(KeyCode.Escape);
		Host.Wait(0.2f);
		Assert.Null(Find("GamePlayScreen"));
		Assert.Null(Find("Character"));
		Assert.NotNull(Find("MainMenu/PlayBtn"));
		Assert.False(Engine.quitRequested);
		Tap("Videoads", 1);
		// On the menu with the video popup open, Escape asks to quit while the popup stays on its
		// first screen.
		Host.Key(KeyCode.Escape);
		Assert.Null(Find("ClaimRewardScreen"));
		Assert.NotNull(Find("BeforeVideoScreen"));
		Assert.True(Engine.quitRequested);
	}
}
