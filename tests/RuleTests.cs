/*
 * Checks single game rules by calling the scene's own components after Play.Menu has stored a
 * chosen state. Root finds a top-level scene object by name, and each test reads a component from
 * it and compares PlayerPrefs values and Play.Log lines. Several tests call methods with chosen
 * arguments or instantiate prefabs to reach branches a player would rarely hit.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The rules with real branches that the jobs rest on, through the scene's own objects.</summary>
public class RuleTests
{
	/// <summary>
	/// First throws when no root has that name, so a renamed root fails the test at once.
	/// </summary>
	static GameObject Root(string name) { return Engine.SceneRoots().First(go => go.name == name); }
	static int Int(string key) { return PlayerPrefs.GetInt(key); }

	[Fact]
	public void Achievements_MoveOneTierACallAndNeedExactLevelAndDayOrders()
	{
		Play.Menu(() =>
		{
			// Dog1ServedCount is far past every tier, yet each call moves one tier: TIER1 first,
			// TIER2 on the next call. Level 6 and 24 day orders are each one off the exact values,
			// so no level or order achievement is sent. Level 5 with 25 orders then sends both
			// once, and a repeat call sends none.
			PlayerPrefs.SetInt("Dog1ServedCount", 999);
			PlayerPrefs.SetInt("level", 6);
			PlayerPrefs.SetInt("DayOrderServed", 24);
		});
		AchievementScript achievements = Root("GamePlayScreen").GetComponent<AchievementScript>();
		Play.Log.Clear();
		achievements.StoreValueForAchievement(1, 5, 10);
		Assert.Contains("game center: send_Achivement 'ACHIEVEMENT_ID_DOG1_TIER1' 0", Play.Log);
		Assert.DoesNotContain(Play.Log, l => l.Contains("TIER2") || l.Contains("LEVEL") || l.Contains("ORDER"));
		Assert.Contains("game center: send_Score '' 5", Play.Log);
		achievements.StoreValueForAchievement(1, 5, 10);
		Assert.Contains("game center: send_Achivement 'ACHIEVEMENT_ID_DOG1_TIER2' 0", Play.Log);

		PlayerPrefs.SetInt("level", 5);
		PlayerPrefs.SetInt("DayOrderServed", 25);
		Play.Log.Clear();
		achievements.StoreValueForAchievement(2, 5, 10);
		Assert.Contains("game center: send_Achivement 'ACHIEVEMENT_ID_LEVEL_TIER1' 0", Play.Log);
		Assert.Contains("game center: send_Achivement 'ACHIEVEMENT_ID_ORDER_TIER1' 0", Play.Log);
		Play.Log.Clear();
		achievements.StoreValueForAchievement(2, 5, 10);
		Assert.DoesNotContain(Play.Log, l => l.Contains("send_Achivement"));
	}

	[Fact]
	public void ServingAScarf_CountsUnderTheKeyThatTheScarfAchievementReads()
	{
		Play.Menu(() =>
		{
			// Order 1, '1,0,0,0,1,0', asks only for a scarf. AppliedScrafCount starts at 24, so
			// one scarf makes 25 and sends the scarf tier-one achievement.
			Play.Orders("1,0,0,0,1,0", "1,1,0,0,0,0", "1,2,0,0,0,0", "2,1,0,0,0,0", "2,2,0,0,0,0", "2,0,0,0,1,0");
			PlayerPrefs.SetInt("level", 4);
			PlayerPrefs.SetInt("AppliedScrafCount", 24);
		});
		Play.PlayOrder(1);
		Play.Tap("ScarfSelectBtn");
		Play.Tap("Item#1");
		Play.Tap("DoneBtn", 1);
		Assert.Equal(25, Int("AppliedScrafCount"));
		Assert.True(Play.Logged("game center: send_Achivement 'ACHIEVEMENT_ID_SCARF_TIER1' 0"));
	}

	/// <summary>
	/// Sets the level, instantiates the level-up popup prefab held by the move animator, and waits
	/// a tenth of a second so the popup's setup has applied that level's rewards.
	/// </summary>
	static GameObject LevelUp(int level)
	{
		PlayerPrefs.SetInt("level", level);
		GameObject prefab = Root("GamePlayScreen").transform.FindChild("MoveAnimator").GetComponent<BezierMoveAnimation>()._LevelUpPopUpPrefab;
		GameObject popUp = (GameObject)UnityEngine.Object.Instantiate(prefab);
		Host.Wait(0.1f);
		return popUp;
	}

	[Fact]
	public void LevelRewards_ShowUnlocksRefillsAndBonusCoinsAndApplyThemOnlyOnLevelUp()
	{
		// At level 22 the record shows the next level's rewards: shirts 5-6, caps 5-6, and the cap
		// and gift refills. Opening it must not apply them, so CapUsedBy stays at twelve 5s.
		Play.Menu(() => PlayerPrefs.SetInt("level", 22));
		Play.Tap("StarBtn", 1);
		Assert.Equal(new[] { "shirt_5", "shirt_6", "cap_5", "cap_6", "CapBtn", "GiftBtn" },
			Enumerable.Range(1, 6).Select(i => Play.Texture("RewardImage" + i)));
		Assert.Equal("5,5,5,5,5,5,5,5,5,5,5,5", PlayerPrefs.GetString("CapUsedBy"));
		Play.Tap("CloseBtn", 1);

		// Reaching 23 sets caps 1 to 8 and gifts 1 to 2 to 7 uses and leaves shirts alone. The
		// popup is destroyed and a frame passes before the next one.
		UnityEngine.Object.Destroy(LevelUp(23));
		Assert.Equal("7,7,7,7,7,7,7,7,5,5,5,5", PlayerPrefs.GetString("CapUsedBy"));
		Assert.Equal("7,7,5,5,5,5,5,5,5,5,5,5", PlayerPrefs.GetString("GiftUsedBy"));
		Assert.Equal("5,5,5,5,5,5,5,5,5,5", PlayerPrefs.GetString("ShirtUsedBy"));
		Host.Frame();

		// Level 24 gives a 300-coin bonus, shown as the only reward image.
		LevelUp(24);
		Assert.Equal(300, Int("coin"));
		Assert.Equal("300", Play.Text("LevelUpPopUp(Clone)/RewardImage1/RewardText"));
		Assert.Null(Play.Find("RewardImage2"));
	}

	[Fact]
	public void ItemUnlocks_AgreeWithTheirUnlockTexts()
	{
		Play.Menu();
		GamePlayManagerScript game = Root("GamePlayScreen").GetComponent<GamePlayManagerScript>();
		TextMesh text = new GameObject("Probe").AddComponent<TextMesh>();
		// Each row holds the item count, the component's unlocked-count-for-level function, and a
		// call that writes item id's locked text into the probe.
		var items = new (int count, Func<int, int> unlocked, Action<int> assign)[]
		{
			(10, game._Dress.GetComponent<DressScript>().TotalUnlockedDress, id => game._Dress.GetComponent<DressScript>().AssignText(text.gameObject, id, 0, "")),
			(12, game._Cap.GetComponent<CapScript>().TotalUnlockedCap, id => game._Cap.GetComponent<CapScript>().AssignText(text.gameObject, id, 0, "")),
			(12, game._Glass.GetComponent<GlassScript>().TotalUnlockedGlass, id => game._Glass.GetComponent<GlassScript>().AssignText(text.gameObject, id, 0, "")),
			(12, game._Scarf.GetComponent<ScarfScript>().TotalUnlockedScarf, id => game._Scarf.GetComponent<ScarfScript>().AssignText(text.gameObject, id, 0, "")),
			(12, game._Ball.GetComponent<BallScript>().TotalUnlockedBall, id => game._Ball.GetComponent<BallScript>().AssignText(text.gameObject, id, 0, "")),
		};
		foreach (var item in items)
			for (int id = 1; id <= item.count; id++)
			{
				item.assign(id);
				Assert.StartsWith("Unlocks at \nLevel ", text.text);
				// Takes the level after the last space, so 'Unlocks at \nLevel 10' gives 10. The
				// item must be unlocked at that level and, unless the level is 1, still locked one
				// level lower.
				int level = int.Parse(text.text.Substring(text.text.LastIndexOf(' ') + 1));
				Assert.True(item.unlocked(level) >= id, "item " + id + " is still locked at level " + level);
				Assert.True(level <= 1 || item.unlocked(level - 1) < id, "item " + id + " unlocks before level " + level);
			}
	}

	[Fact]
	public void OrderRolls_PetsAndCoinsFollowTheLevelWithNoDuplicateAndNoEmptyOrder()
	{
		// Levels 3 and 30 each roll 120 orders across the six slots. Every roll must leave six
		// distinct, non-empty orders with coins from base*3/5 up to the base, which is 12 to 20 at
		// level 3 and 13 to 22 at level 30 by integer division. The highest pet must reach 2 at
		// level 3 and 5 at level 30.
		foreach (int level in new[] { 3, 30 })
		{
			Play.Menu(() => PlayerPrefs.SetInt("level", level));
			Play.Tap("PlayBtn", 1);
			// Seeding after the order screen opens fixes only the rolls made below.
			UnityEngine.Random.seed = level;
			OrderScript[] slots = Root("OrderScreen").GetComponent<OrderManagerScript>().OrderArray.Select(o => o.GetComponent<OrderScript>()).ToArray();
			int maxPet = 0, baseCoin = level == 3 ? 20 : 22;
			for (int roll = 0; roll < 120; roll++)
			{
				slots[roll % 6].SetOrderDetails(roll % 6 + 1);
				string[] orders = Enumerable.Range(1, 6).Select(i => PlayerPrefs.GetString("DataOfOrder" + i)).ToArray();
				Assert.Equal(6, orders.Distinct().Count());
				string order = orders[roll % 6];
				// Drops the pet field and checks that the five item fields are not all zero.
				Assert.NotEqual("0,0,0,0,0", order.Substring(order.IndexOf(',') + 1));
				maxPet = Math.Max(maxPet, int.Parse(order.Split(',')[0]));
				Assert.InRange(Int("CoinOfOrder" + (roll % 6 + 1)), baseCoin * 3 / 5, baseCoin);
			}
			Assert.Equal(level == 3 ? 2 : 5, maxPet);
		}
	}

	[Fact]
	public void Timer_ShowsMinutesAndSecondsThenSecondsThenEndsAtZero()
	{
		Play.Menu();
		Play.Tap("PlayBtn", 1);
		GameObject prefab = Root("OrderScreen").GetComponent<OrderManagerScript>().OrderArray[0].GetComponent<OrderScript>()._TimerPrefab;
		// 3675 s is 61×60 + 15, shown as '61 MIN 1x SEC'; 75 s shows '1 MIN 1x SEC'; 45 s is under
		// a minute and shows seconds only. After two frames, the saved remaining time may have
		// dropped by at most 2.
		foreach (var c in new[] { (3675, "^61 MIN 1\\d SEC$"), (75, "^1 MIN 1\\d SEC$"), (45, "^4\\d SEC$") })
		{
			GameObject timer = (GameObject)UnityEngine.Object.Instantiate(prefab);
			timer.GetComponent<TimerScript>().SetTimeSpanAndStart("RemainTimeFor9", c.Item1);
			Host.Frame();
			Host.Frame();
			Assert.Matches(c.Item2, timer.GetComponent<TimerScript>()._TimerText.text);
			Assert.InRange(Int("RemainTimeFor9"), c.Item1 - 2, c.Item1);
			UnityEngine.Object.Destroy(timer);
		}
		GameObject ending = (GameObject)UnityEngine.Object.Instantiate(prefab);
		// Zero seconds shows 00:00, saves 0 and destroys the timer. Unity's overloaded == makes
		// the destroyed object compare equal to null.
		ending.GetComponent<TimerScript>().SetTimeSpanAndStart("RemainTimeFor9", 0);
		Host.Frame();
		Host.Frame();
		Assert.Equal("00:00", ending.GetComponent<TimerScript>()._TimerText.text);
		Assert.Equal(0, Int("RemainTimeFor9"));
		Assert.True(ending == null);
	}

	[Fact]
	public void VideoCoolDown_ResumesAfterAQuitAndEndsWithTheTrailersAgain()
	{
		Play.Menu(() =>
		{
			// A cooldown of 10 min 5 s saved 100 seconds ago leaves about 8 min 25 s; the check
			// shows 8 minutes and allows 23 or 24 seconds. Closing the popup saves 8 minutes back.
			PlayerPrefs.SetInt("StopVideoAds", 1);
			PlayerPrefs.SetInt("VideoMin", 10);
			PlayerPrefs.SetInt("VideoSec", 5);
			PlayerPrefs.SetString("VideoTime", DateTime.Now.AddSeconds(-100).ToString());
			PlayerPrefs.SetString("DAYONE", DateTime.Now.ToString());
		});
		Play.Tap("Videoads", 1.5f);
		Assert.Equal("8 :", Play.Text("TimeMinutes"));
		Assert.Matches("^2[34]$", Play.Text("TimeSeconds"));
		Play.Tap("CloseBtn", 1);
		Assert.Equal(8, Int("VideoMin"));
		// With VideoTime 600 s in the past the cooldown has run out, so StopVideoAds returns to 0
		// and the popup opens at its first screen rather than the after-all-videos one.
		PlayerPrefs.SetString("VideoTime", DateTime.Now.AddSeconds(-600).ToString());
		Play.Tap("Videoads", 1);
		Assert.Equal(0, Int("StopVideoAds"));
		Assert.NotNull(Play.Find("BeforeVideoScreen"));
		Assert.Null(Play.Find("AfterAllFourVideos"));
	}
}
