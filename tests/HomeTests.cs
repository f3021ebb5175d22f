/*
 * Drives the Home scene through scripted commands: each test seeds PlayerPrefs, launches, then
 * passes "tap", "wait" and "load" commands to Run and asserts on the text it returns, on
 * PlayerPrefs and on GlobalParam flags. Save has to come before Launch, because the launch reads
 * what Save writes; Later bundles the two, while tests that also add items call Save, add them,
 * then Launch. On reports whether a window is showing, and closing checks usually pair it with
 * GlobalParam.MainWindowOpenFlg going false. Extra tutorial flags are set to 1 so that those
 * tutorials, like tutorial 0 in Save, count as seen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The Home scene: the menu and each of its windows.
/// </summary>
public class HomeTests : GameTest {

	/// <summary>
	/// The save of an earlier launch with tutorial 0 seen; "KEY" sets 1, "KEY=N" sets N.
	/// </summary>
	internal static void Save (params string[] keys) {
		GetState.GameDataInstance();
		PlayerPrefs.SetInt("FarstData", 1);
		PlayerPrefs.SetInt("TrainingTyutorealFlg0", 1);
		foreach(string k in keys){
			// Each entry is split on '=', so "ClearDansion=11" stores 11 under "ClearDansion" and
			// "WarpGateOpen" stores 1. Entries are written after the two fixed keys, so
			// "TrainingTyutorealFlg0=0" overrides the seen flag. Values must parse as integers;
			// string prefs such as HaveGold are set separately with SetString.
			string[] kv = k.Split('=');
			PlayerPrefs.SetInt(kv[0], kv.Length > 1 ? int.Parse(kv[1]) : 1);
		}
	}

	internal static string Later (params string[] keys) {
		Save(keys);
		return Launch();
	}

	/// <summary>
	/// True only while the found object and all of its parents are active.
	/// </summary>
	internal static bool On (string name) {
		return Engine.Find(name).activeInHierarchy;
	}

	[Fact]
	public void LaterLaunchShowsStatsScoreAndTheSocialWindowOnce () {
		// Gold is stored as a string and shown grouped, so "4321" appears as "4,321G".
		Save("ClearDansion=11", "BestScore=42");
		PlayerPrefs.SetString("HaveGold", "4321");
		string s = Launch();
		Assert.Contains("levelLabel: Lv.1", s);
		Assert.Contains("goldLabel: 4,321G", s);
		Assert.Contains("bestScoreLavel: 42", s);
		Assert.Contains("socialText: You have cleared [ffcc00]11[-] floors!", s);
		// Reloading Home in the same session leaves out the social text, which is the "once" in
		// the name.
		Assert.DoesNotContain("socialText", Run("load Home"));
	}

	[Fact]
	public void TutorialZeroPagesToItsEndAndFreesTheMenu () {
		// Resetting tutorial 0 makes the window appear after about 3.6 seconds. From the title it
		// takes three taps to reach the end and close, and the seen flag is then written back to
		// 1.
		Later("TrainingTyutorealFlg0=0");
		Assert.Contains("tyutorealTitle: About this game", Run("wait 3.6"));
		Assert.Contains("tyutorealText: Strengthen", Run("wait 1", "tap tyutorealWindow TyutorealButton"));
		Run("tap tyutorealWindow TyutorealButton", "tap tyutorealWindow TyutorealButton");
		Assert.False(On("tyutorealWindow"));
		Assert.Equal(1, PlayerPrefs.GetInt("TrainingTyutorealFlg0"));
		// The team window now opens, which shows the tutorial no longer holds the menu.
		Assert.Contains("weaponNameLabel: Wooden Staff", Run("tap MainControoler OpenTeamWindow"));
	}

	[Fact]
	public void HelpListsTitlesPagesATopicAndLinksThePrivacyPolicy () {
		Later();
		Assert.Contains("helpTitle11: About the Ultimate Dungeon", Run("tap MainControoler OpenHelpWindow"));
		// Help topics open in the tutorial window. Here too, three taps after the title page close
		// it.
		Assert.Contains("tyutorealTitle: About treasure level", Run("tap helpWindow Help0Button"));
		string s = Run("tap tyutorealWindow TyutorealButton");
		Assert.Contains("tyutorealText: The higher your treasure level", s);
		Run("tap tyutorealWindow TyutorealButton", "tap tyutorealWindow TyutorealButton");
		Assert.False(On("tyutorealWindow"));
		// The privacy button only emits a url command in the output, and the test checks that
		// exact address.
		Assert.Contains("> url https://www.game-studio.example/privacy-policy", Run("tap helpWindow PrivacyPolicyJump"));
		Assert.Contains("> sound se3", Run("tap helpWindow CloseHelpWindow"));
		Assert.False(On("helpWindow"));
	}

	[Fact]
	public void NoticeShowsTextBySoundAndLanguageAndCloses () {
		Later();
		string s = Run("tap MainControoler OpenWarpButton");
		Assert.Contains("arratText: You cannot enter the Special Dungeon yet.", s);
		Assert.Contains("> sound se7", s);
		Assert.Contains("> sound se0", Run("tap arrartWindow CloseWindow"));
		// The notice plays se7 on opening and se0 on closing, and closing also clears
		// MainWindowOpenFlg.
		Assert.False(On("arrartWindow") || GlobalParam.MainWindowOpenFlg);
		// Setting GlobalParam.langage to 0 switches the notice to the other language's text. The
		// switch happens without a relaunch.
		GlobalParam.langage = 0;
		Assert.Contains("arratText: SPダンジョンへは", Run("tap MainControoler OpenWarpButton"));
	}

	[Fact]
	public void TeamWindowShowsTheEquipment () {
		Later();
		string s = Run("tap MainControoler OpenTeamWindow");
		Assert.Contains("weaponNameLabel: Wooden Staff", s);
		// A new save has the starting staff and no shield, so the shield label shows "-".
		Assert.Contains("shieldNameLabel: -", s);
		Assert.Contains("unitLevelLabel: Lv.1", s);
	}

	[Fact]
	public void RankingOpensTheLeaderboardAndCloses () {
		Later();
		Assert.Contains("> leaderboard", Run("tap MainControoler OpenRankingWindow"));
		Assert.True(On("rankingWindow"));
		Assert.Contains("> sound se3", Run("tap MainControoler CloseRankingWindow"));
		Assert.False(On("rankingWindow") || GlobalParam.MainWindowOpenFlg);
	}

	[Fact]
	public void DungeonListOffersEveryThirdFloor () {
		// With 6 floors cleared, the list offers floor 1 and floor 7 but stops before floor 10.
		Later("ClearDansion=6");
		string s = Run("tap MainControoler OpenDansionWindow");
		Assert.Contains("Start from floor 1\n", s);
		Assert.Contains("Start from floor 7\n", s);
		Assert.DoesNotContain("floor 10", s);
		Run("tap MainControoler CloseDansionWindow");
		Assert.False(On("dansionWindow") || GlobalParam.MainWindowOpenFlg);
	}

	[Fact]
	public void DungeonChangeAsksYesNo9 () {
		Later();
		PlayerPrefs.SetInt("HaveStar", 60);
		// At a cost of x0 stars, accepting leaves HaveStar at 60, writes no PowerUpLevel0 key and
		// opens no power-up window.
		Assert.Contains("yesNoText: Use [ffcc00]x0[-] power stars for Potential Awakens?", Run("tap MainControoler OpenDansionChangeWindow"));
		Run("tap yesNoWindow YesButton");
		Assert.Equal(60, PlayerPrefs.GetInt("HaveStar"));
		Assert.False(PlayerPrefs.HasKey("PowerUpLevel0") || On("powerUpWindow") || GlobalParam.MainWindowOpenFlg);
	}

	[Fact]
	public void CollectionListsEveryItem () {
		Later();
		Assert.Contains("Knight Shield  RARE", Run("tap MainControoler OpenColectionWindow"));
		Assert.Contains("> sound se3", Run("tap MainControoler CloseColectionWindow"));
		Assert.False(On("itemColectionWindow"));
	}

	[Fact]
	public void OptionsOpenAndClose () {
		Later();
		Run("tap MainControoler OpenOptionWindow");
		Assert.True(On("optionWindow"));
		Run("tap MainControoler CloseOptionWindow");
		Assert.False(On("optionWindow") || GlobalParam.MainWindowOpenFlg);
	}

	[Fact]
	public void SellsAnItemAndAnUnlockedMaterial () {
		Save();
		// The item and material are added before Launch so the sell window lists them.
		GetState.AddItemData(1);
		GetState.AddMaterialData(0, 0);
		Launch();
		Assert.Contains("Sell  [ffcc00]120G[-]", Run("tap MainControoler OpenSellItemWindow"));
		Run("tap ItemPlate0 DisideButton");
		// The game started with no gold, so selling the item for 120G leaves exactly "120", and
		// its ItemData1 key is deleted.
		Assert.Equal("120", PlayerPrefs.GetString("HaveGold"));
		Assert.False(PlayerPrefs.HasKey("ItemData1"));
		// Protection makes the plate read "Not sold", and a decide while protected keeps
		// MaterialData0.
		Assert.Contains("buttonObjLabel: Not sold", Run("tap itemWindow MaterialTab", "tap MaterialPlate(Clone) ProtectionButton"));
		Run("tap MaterialPlate(Clone)/buttonObj DisideButton");
		Assert.True(PlayerPrefs.HasKey("MaterialData0"));
		// Tapping protection again removes it, so this decide sells the material. Gold rises from
		// 120 to 220, a price of 100G.
		Run("tap MaterialPlate(Clone) ProtectionButton", "tap MaterialPlate(Clone)/buttonObj DisideButton");
		Assert.Equal("220", PlayerPrefs.GetString("HaveGold"));
		Assert.False(PlayerPrefs.HasKey("MaterialData0"));
		Run("tap MainControoler CloseItemWindow");
		Assert.False(On("itemWindow") || GlobalParam.MainWindowOpenFlg);
	}

	[Fact]
	public void LevelUpPaysTheCostAndRaisesTheLevel () {
		Save();
		PlayerPrefs.SetString("HaveGold", "1000");
		Launch();
		// Going from Lv.1 to Lv.2 costs 100G, so 1000 becomes 900 on screen and in HaveGold.
		Assert.Contains("yesNoText: Level up for [ffcc00]100G[-]?", Run("tap MainControoler LevelUPButton"));
		string s = Run("tap yesNoWindow YesButton");
		Assert.Contains("levelLabel: Lv.2", s);
		Assert.Contains("goldLabel: 900G", s);
		Assert.Equal("900", PlayerPrefs.GetString("HaveGold"));
	}

	[Fact]
	public void SpDungeonListOpensAndCloses () {
		Later("WarpGateOpen", "TrainingTyutorealFlg4");
		Assert.Contains("OpenAreanaButtonLabel: Arena", Run("tap MainControoler OpenWarpButton"));
		Run("tap MainControoler CloseWarpButton");
		Assert.False(On("exDungeonList") || GlobalParam.MainWindowOpenFlg);
	}

	[Fact]
	public void ArenaAsksAndLoadsTheGameInArenaMode () {
		Later("WarpGateOpen", "TrainingTyutorealFlg4", "TrainingTyutorealFlg5");
		// Tutorial 5 is marked seen so the arena button goes straight to the yes/no prompt.
		Assert.Contains("yesNoText: Enter the arena?", Run("tap MainControoler OpenWarpButton", "tap OpenAreanaButton OpenAreanaButton"));
		Assert.Contains("== Game ==", Run("tap yesNoWindow YesButton"));
		Assert.True(GlobalParam.areanaFlg);
	}

	[Fact]
	public void MineShowsTutorial7ThenAsksAndLoadsTheGame () {
		Later("WarpGateOpen", "TrainingTyutorealFlg4", "BlackSmisOpen");
		// Tutorial 7 is not marked, so the mine button first shows its tutorial after a one-second
		// wait.
		Assert.Contains("tyutorealTitle: About the mine", Run("tap MainControoler OpenWarpButton", "tap OpenMaterialDungeonButton OpenMaterialDungeonButton", "wait 1"));
		string s = "";
		// Only the screen after the sixth tap is kept, and that is when the yes/no prompt for the
		// mine has replaced the tutorial.
		for(int i = 0; i < 6; i++){
			s = Run("tap tyutorealWindow TyutorealButton");
		}
		Assert.Contains("yesNoText: Enter the mine?", s);
		Assert.Contains("== Game ==", Run("tap yesNoWindow YesButton"));
		Assert.True(GlobalParam.materialDansionFlg);
	}

	[Fact]
	public void UltimateDungeonIsRefusedUntilOpenThenLoads () {
		Later("WarpGateOpen", "TrainingTyutorealFlg4", "TrainingTyutorealFlg8");
		Assert.Contains("reach floor 120", Run("tap MainControoler OpenWarpButton", "tap OpenAltimateDungenWindow OpenAltimateDungenWindow"));
		// The pref is set mid-session and is picked up on the next tap without a relaunch.
		PlayerPrefs.SetInt("OpenAltimataDungeon", 1);
		Assert.Contains("yesNoText: Enter the Ultimate Dungeon?", Run("tap arrartWindow CloseWindow", "tap OpenAltimateDungenWindow OpenAltimateDungenWindow"));
		Assert.Contains("== Game ==", Run("tap yesNoWindow YesButton"));
		Assert.True(GlobalParam.altimateDansionFlg);
	}

	[Fact]
	public void BlacksmithWindowOpensAndCloses () {
		Later("BlackSmisOpen", "TrainingTyutorealFlg6");
		Run("tap MainControoler OpenBlackSmisWindow");
		Assert.True(On("blackSmisWindow"));
		Run("tap MainControoler CloseBlackSmisWindow");
		Assert.False(On("blackSmisWindow") || GlobalParam.MainWindowOpenFlg);
	}

	[Fact]
	public void EquipsAMaterialOnAWeapon () {
		Save("BlackSmisOpen", "TrainingTyutorealFlg6");
		GetState.AddMaterialData(0, 0);
		Launch();
		Assert.Contains("buttonObjLabel: Select", Run("tap MainControoler OpenBlackSmisWindow", "tap MainControoler OpenMageMaterialWindow"));
		Assert.Contains("buttonObjLabel: Equip", Run("tap ItemPlate(Clone) DisideButton"));
		// The selected weapon is the starting Wooden Staff, and material 0 is the Fire Material
		// added before Launch.
		Assert.Contains("mageText: Equip Fire Material on Wooden Staff?", Run("tap MaterialPlate(Clone) DisideButton"));
		Assert.Contains("noSkillLabel: No materials", Run("tap MainControoler MageYesButton"));
		// Slot 3 of weapon 0's data now holds material id 0, and the material leaves the
		// inventory, so the list shows none.
		Assert.Equal(0, GetState.ItemIndexData(0)[3]);
		Assert.False(PlayerPrefs.HasKey("MaterialData0"));
		Run("tap materialWindow CloseSkillList");
		Assert.True(On("materialItemWindow") && !On("materialWindow"));
	}

	[Fact]
	public void ResetsAWeaponsMaterials () {
		Later("BlackSmisOpen", "TrainingTyutorealFlg6");
		// The item string is written after Launch and is read only when the reset window builds
		// its list. Index 3 holds 5, an equipped material.
		PlayerPrefs.SetString("ItemData0", "0,0,0,5,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1");
		Run("tap MainControoler OpenBlackSmisWindow", "tap MainControoler OpenBlackSmisResetWindow");
		Assert.Contains("arratText: All equipped materials were reset.", Run("tap ItemPlate(Clone) DisideButton"));
		// The reset sets slot 3 back to -1. A second reset on the same weapon then reports that
		// nothing is equipped.
		Assert.Equal(-1, GetState.ItemIndexData(0)[3]);
		Assert.Contains("arratText: This weapon has no equipped materials.", Run("tap arrartWindow CloseWindow", "tap ItemPlate(Clone) DisideButton"));
		Run("tap arrartWindow CloseWindow", "tap MainControoler CloseBlackSmisResetWindow");
		Assert.False(On("materialItemWindow") || GlobalParam.MainWindowOpenFlg);
	}

	[Fact]
	public void PowerUpSpendsStarsAndShowsTheNextLevel () {
		Later("OpenAltimataDungeon", "TrainingTyutorealFlg9", "HaveStar=60");
		string s = Run("tap MainControoler OpenPowerUPWindow");
		Assert.Contains("plateTitle2: Vitality Awakens Lv.1", s);
		// Level 1 of this awakening costs 50 stars, so the 60 set by Later leave 10.
		Assert.Contains("starNum2: x50", s);
		Assert.Contains("yesNoText: Use [ffcc00]x50[-]", Run("tap powerUpWindow PowerUpButton2"));
		s = Run("tap yesNoWindow YesButton", "wait 2");
		Assert.Contains("plateTitle2: Vitality Awakens Lv.2", s);
		Assert.Contains("haveStartNum: x10", s);
		// The raised awakening level shows in the main screen's HP once the power-up window is
		// closed.
		Assert.Contains("hpLabel: HP 105", Run("tap MainControoler ClosePowerWindow"));
		Assert.False(On("powerUpWindow") || GlobalParam.MainWindowOpenFlg);
	}

	[Fact]
	public void StockPaysGoldOpensChestsAndSchedulesTheNotification () {
		Later("TrainingTyutorealFlg3");
		// After HomeRuleTests.Ago(90), the stock yields 500G and two chests. HaveGold holds 500
		// only after the two-second wait.
		HomeRuleTests.Ago(90);
		Assert.Contains("getGoldLAbel: 500G", Run("tap stockCheker ShowGetSomething"));
		Assert.Contains("> notification The citizens are bringing money", Run("tap stockCheker GetStockItems"));
		string s = Run("wait 2");
		Assert.Equal("500", PlayerPrefs.GetString("HaveGold"));
		Assert.Equal(2, s.Split('\n').Count(l => l.StartsWith("boxLabel: ")));
		Assert.DoesNotContain("> error", Run("tap stockBox0 ShowDetail"));
		Assert.True(GlobalParam.WindowOpenFlg);
		// Which detail plate opens depends on what the first chest holds. The test therefore needs
		// at least one of the four plates to be active.
		Assert.Contains(new[]{"itemPlate", "skillPlate", "materialPlate", "SPItemPlate"}, On);
		Run("tap stockCheker CloseSPItemWindow", "tap stockCheker CloseStockWindow");
		Assert.False(On("stockWindow") || GlobalParam.MainWindowOpenFlg);
	}

	[Fact]
	public void CastleRankingShowsMedalsAndPostsWhenSignedIn () {
		Later("TotalMedal=7", "Sinin");
		string s = Run("tap cassle OpenRankingWindow");
		Assert.Contains("rankingMedalLabel: 7 Medal", s);
		// A score is posted only while "Sinin" exists, and deleting the key stops the post on the
		// next opening.
		Assert.Contains("> score 7 TotalMedal", s);
		Run("tap cassle CloseRankingWindow");
		Assert.False(On("cassleRankingWindow"));
		PlayerPrefs.DeleteKey("Sinin");
		Assert.DoesNotContain("> score", Run("tap cassle OpenRankingWindow"));
	}

	[Fact]
	public void MenuLockDisablesEveryMenuButton () {
		Later("TrainingTyutorealFlg0=0");
		Run("wait 3.6", "tap tyutorealWindow AnenableMenuButton");
		TyutorealWindow t = Get<TyutorealWindow>("tyutorealWindow");
		// After AnenableMenuButton, every menu button is disabled and every label takes
		// buttonColor[1].
		Assert.All(t.menuButton, b => Assert.False(b.enabled));
		Assert.All(t.menuButtonLabel, l => Assert.Equal(t.buttonColor[1], l.color));
	}
}
