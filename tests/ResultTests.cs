/*
 * Runs the Result scene: Result seeds a save holding 1000 gold, launches, puts the run's mode,
 * gold and chest counts into GlobalParam and loads Result. Tests then advance time with "wait" and
 * check the gold label counting up, chests or stars appearing in turn, what HaveGold and HaveStar
 * hold, and when BackToHome is allowed to leave.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ResultTests : GameTest {

	/// <summary>
	/// Only "arena", "mine" and "ultimate" set a flag. Any other mode, such as "" or "dungeon",
	/// leaves all three false.
	/// </summary>
	static string Result (int gold, int box1, int box2, int box3, string mode = "") {
		HomeTests.Save();
		PlayerPrefs.SetString("HaveGold", "1000");
		Launch();
		GlobalParam.areanaFlg = mode == "arena";
		GlobalParam.materialDansionFlg = mode == "mine";
		GlobalParam.altimateDansionFlg = mode == "ultimate";
		GlobalParam.getGold = gold;
		GlobalParam.getTorejyarBox1 = box1;
		GlobalParam.getTorejyarBox2 = box2;
		GlobalParam.getTorejyarBox3 = box3;
		return Run("load Result");
	}

	/// <summary>
	/// Counts the lines that start with text, for example the "boxLabel" lines, one per revealed
	/// chest.
	/// </summary>
	static int Count (string screen, string text) {
		return screen.Split('\n').Count(l => l.StartsWith(text));
	}

	[Fact]
	public void ResultCountsTheGoldOpensTheChestsOneByOneAndGoesHome () {
		// The gold is saved at load (1000 + 250 = 1250), while the label starts at 50 and reaches
		// 250 by 1.9 seconds.
		Assert.Contains("goldLabel: 50", Result(250, 2, 1, 0));
		Assert.Equal("1250", PlayerPrefs.GetString("HaveGold"));
		Assert.Contains("goldLabel: 250", Run("wait 1.9"));
		// Chest counts 2 + 1 + 0 give three chests. None is shown at 1.95 s, one by 2.15 s and all
		// three by 3.15 s.
		Assert.Equal(0, Count(Run("wait 0.05"), "boxLabel"));
		Assert.Equal(1, Count(Run("wait 0.2"), "boxLabel"));
		string screen = Run("wait 1");
		Assert.Equal(3, Count(screen, "boxLabel"));
		Assert.Equal(3, Engine.Objects.Count(o => o.name == "TorejyarBox(Clone)"));
		Run("tap TorejyarBox(Clone) ShowDetail");
		Assert.True(GlobalParam.WindowOpenFlg);
		// a plate open holds the way home
		Assert.Contains("== Result ==", Run("tap ResultControoler BackToHome", "wait 1.5"));
		Run(Engine.Find("SPItemPlate").activeSelf ? "tap ResultControoler CloseSPItemPlate" : "tap buttonObj DisideButton");
		Assert.False(GlobalParam.WindowOpenFlg);
		Assert.Contains("> sound se0", Run("tap ResultControoler BackToHome"));
		string home = Run("wait 1.3");
		Assert.Contains("== Home ==", home);
		Assert.Contains("goldLabel: 1,250G", home);
	}

	[Fact]
	public void UltimateDungeonShowsStarsAndTheirPlate () {
		PlayerPrefs.SetInt("HaveStar", 5);
		// Stars are added late: HaveStar is still 5 at 1.8 s and 17 by 2.05 s (5 + 2 × 1 + 1 ×
		// 10). The ultimate mode shows no treasure chests.
		Result(0, 2, 1, 4, "ultimate");
		Run("wait 1.8");
		Assert.Equal(5, PlayerPrefs.GetInt("HaveStar"));
		// the way home is still locked
		Assert.Contains("== Result ==", Run("tap ResultControoler BackToHome", "wait 0.05"));
		Run("wait 0.2");
		// small stars count 1, big ones 10, the third kind none
		Assert.Equal(17, PlayerPrefs.GetInt("HaveStar"));
		Assert.Equal(2, Engine.Objects.Count(o => o.name == "Star(Clone)"));
		Assert.Equal(1, Engine.Objects.Count(o => o.name == "BigStar(Clone)"));
		Assert.Null(Engine.Find("TorejyarBox(Clone)"));
		Assert.Contains("SPItemLabel: SP dungeon ticket", Run("tap BigStar(Clone) Button"));
		Assert.DoesNotContain("SPItemLabel", Run("tap ResultControoler CloseSPItemPlate"));
		Assert.False(GlobalParam.WindowOpenFlg);
		Run("tap ResultControoler BackToHome", "wait 1.3");
		Assert.Equal(17, PlayerPrefs.GetInt("HaveStar"));
	}

	[Theory] // the 1% rule
	[InlineData("arena", 2)]
	[InlineData("mine", 2)]
	[InlineData("dungeon", 250)]
	public void ArenaAndMineKeepOnePercentOfTheGold (string mode, int kept) {
		// With 250 gold, arena and mine keep 2 (1% of 250 is 2.5), while a normal dungeon keeps
		// all 250.
		Result(250, 0, 0, 0, mode);
		Assert.Equal((1000 + kept).ToString(), PlayerPrefs.GetString("HaveGold"));
		Assert.Contains("goldLabel: " + kept, Run("wait 1"));
	}

	[Fact] // after the mine the chests hold materials
	public void MineChestsHoldMaterials () {
		Result(0, 1, 0, 0, "mine");
		string screen = Run("wait 2.1");
		// A mine chest's label is one of the English material names, and one material is counted
		// as held.
		Assert.Contains(ItemData.MaterialNameEn, n => screen.Contains("boxLabel: " + n));
		Assert.Equal(1, GlobalParam.materialHaveNum);
	}

	[Theory] // the ad every 5th return
	[InlineData(3, true, false, 4)]
	[InlineData(4, true, true, 0)]
	[InlineData(7, false, false, 8)]
	public void AnAdShowsOnTheFifthReturnWhenOneIsReady (int count, bool ready, bool shown, int after) {
		// A count of 4 makes this the fifth return, so a ready ad is shown and the count resets to
		// 0. Otherwise the count rises by one whether or not an ad was ready, for example 7 to 8.
		PlayerPrefs.SetInt("ADCount", count);
		Result(0, 0, 0, 0);
		GoogleMobileAd.IsInterstitialReady = ready;
		string screen = Run("wait 0.6", "tap ResultControoler BackToHome");
		Assert.Equal(shown, screen.Contains("> ad"));
		Assert.Equal(after, PlayerPrefs.GetInt("ADCount"));
	}
}
