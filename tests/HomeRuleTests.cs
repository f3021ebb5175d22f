/*
 * Checks the rules behind the Home windows. Each test sets up a save with HomeTests' Save or Later
 * helpers, launches, then taps, drags and waits through Run. It asserts on screen lines,
 * PlayerPrefs, GetState and GlobalParam. Ago and Names turn minutes into a saved tick count and
 * screen lines into a name list, and Plates lists the shown material plates.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static HomeTests;

/// <summary>
/// The rules behind the Home scene's windows.
/// </summary>
public class HomeRuleTests : GameTest {

	/// <summary>
	/// The stock was last collected that many minutes ago.
	/// </summary>
	internal static void Ago (int minutes) {
		// A tick is 100 ns, so a minute is 600,000,000 ticks. A negative count such as −30 puts
		// the time half an hour ahead.
		PlayerPrefs.SetString("ExpAddTime", (DateTime.Now.Ticks - minutes * 600000000L).ToString());
	}

	static string Names (string screen) {
		// Takes the text after "itemNameLabel: " (15 characters) from each line, in screen order.
		// The result reads like "Mage Staff,Iron Staff,Wooden Staff".
		return string.Join(",", screen.Split('\n').Where(l => l.StartsWith("itemNameLabel: ")).Select(l => l.Substring(15)));
	}

	static MaterialPlate[] Plates () {
		// Only active clones count, ordered by the item each one shows.
		return Engine.Objects.Where(g => g.name == "MaterialPlate(Clone)" && g.activeInHierarchy)
			.Select(g => g.GetComponent<MaterialPlate>()).OrderBy(p => p.itemIndex).ToArray();
	}

	[Theory]
	[InlineData("Material", 99, "yesNoText: Enter the arena?")]
	[InlineData("Material", 100, "arratText: You cannot carry any more materials.")]
	[InlineData("Item", 100, "arratText: You cannot carry any more items.")]
	public void OverflowAtLaunchBlocksTheSpecialDungeons (string kind, int count, string expected) {
		// With 100 materials or 100 items at launch, the arena is refused with a notice; 99
		// materials still lets it ask.
		Save("TrainingTyutorealFlg5");
		for(int i = 0; i < count; i++){
			if(kind == "Item"){
				GetState.AddItemData(1);
			}else{
				GetState.AddMaterialData(0, 0);
			}
		}
		Launch();
		Assert.Contains(expected, Run("tap MainControoler OpenAreanaButton"));
	}

	[Theory]
	[InlineData(28, "WarpGateOpen", "WarpObj", null)]
	[InlineData(29, "WarpGateOpen", "WarpObj", "arratText: You may now enter the Special Dungeon.")]
	[InlineData(59, "BlackSmisOpen", "blackSmisObj", "arratText: Blacksmith is now open!")]
	[InlineData(120, "OpenAltimataDungeon", "miko0", "arratText: You may now enter the Ultimate Dungeon!")]
	public void FloorsUnlockOnceWithANotice (int floors, string key, string obj, string notice) {
		Later("ClearDansion=" + floors, "sosialWindow");
		// Floors 29, 59 and 120 each unlock something with a notice, while 28 unlocks nothing. The
		// notice shows once and the key and object stay after a reload.
		string s = Run("wait 0.6");
		Assert.Equal(notice != null, s.Contains(notice ?? "arratText"));
		Assert.Equal(notice != null, PlayerPrefs.HasKey(key));
		Assert.Equal(notice != null, On(obj));
		Assert.DoesNotContain("arratText", Run("load Home", "wait 0.6"));
		Assert.Equal(notice != null, On(obj));
		// From 29 floors up, one EXDungeonCiket is given.
		Assert.Equal(floors >= 29 ? 1 : 0, PlayerPrefs.GetInt("EXDungeonCiket"));
	}

	[Theory]
	[InlineData(54, "yesNoText: Level up for [ffcc00]13,000G[-]?")]
	[InlineData(55, "arratText: You cannot increase your level any further.")]
	public void LevelCapIs50PlusFivePerPowerUpLevel (int level, string expected) {
		// The cap is 50 + 5 × PowerUpLevel0 = 55, so level 54 may still rise, for 13,000G, and 55
		// may not.
		Later("PowerUpLevel0=1", "unitLevel0=" + level);
		Assert.Contains(expected, Run("tap MainControoler LevelUPButton"));
	}

	[Fact]
	public void LevelUpShortOfGoldShowsNotice4AndKeepsTheLevel () {
		Later();
		// With 0 gold, Yes shows the notice and level and gold stay as they were.
		Assert.Contains("arratText: You don't have enough gold.", Run("tap MainControoler LevelUPButton", "tap yesNoWindow YesButton"));
		Assert.Equal(1, PlayerPrefs.GetInt("unitLevel0"));
		Assert.Equal(0, GlobalParam.haveGold);
	}

	[Fact]
	public void PowerUpChargesTheCurrentLevelsCostThenRaisesIt () {
		Later("OpenAltimataDungeon", "TrainingTyutorealFlg9", "PowerUpLevel1=3", "HaveStar=80");
		// The button shows the cost at the current level, x80 at level 3. Paying it leaves 0 of 80
		// stars, and level 4 then shows x90.
		Assert.Contains("starNum1: x80", Run("tap MainControoler OpenPowerUPWindow"));
		string s = Run("tap powerUpWindow PowerUpButton1", "tap yesNoWindow YesButton", "wait 2");
		Assert.Equal(0, PlayerPrefs.GetInt("HaveStar"));
		Assert.Equal(4, PlayerPrefs.GetInt("PowerUpLevel1"));
		Assert.Contains("starNum1: x90", s);
		Assert.Contains("plateText1: Raise attack effectiveness from [ffcc00]20%[-]", s);
	}

	[Fact]
	public void PowerUpShortOfStarsShowsNotice18AndReturns () {
		Later("OpenAltimataDungeon", "TrainingTyutorealFlg9", "HaveStar=49");
		// 49 stars fall short of the 50 needed, so the notice replaces the power-up window until
		// it is closed.
		Assert.Contains("arratText: You don't have enough power stars.", Run("tap MainControoler OpenPowerUPWindow", "tap powerUpWindow PowerUpButton0"));
		Assert.False(On("powerUpWindow"));
		Run("tap arrartWindow CloseWindow");
		Assert.True(On("powerUpWindow"));
		PlayerPrefs.SetInt("HaveStar", 50);
		// With exactly 50 stars, No keeps them all and returns to the window.
		Run("tap powerUpWindow PowerUpButton0", "tap yesNoWindow NoButton");
		Assert.True(On("powerUpWindow"));
		Assert.Equal(50, PlayerPrefs.GetInt("HaveStar"));
	}

	[Theory]
	[InlineData(300, 1, "1,000G", 4)]
	[InlineData(-30, 1, "0G", 0)]
	[InlineData(180, 12, "12,000G", 4)]
	public void StockGrowsWithTimeUpTo180Minutes (int minutes, int level, string gold, int chests) {
		Save("TrainingTyutorealFlg3", "unitLevel0=" + level);
		// Stock counts from the saved time and stops at 180 minutes, where maxBuge shows. Gold at
		// the cap is 1,000 per level, so level 12 gives 12,000G and 300 minutes gives the same as
		// 180. A time in the future gives 0G and no chests.
		Ago(minutes);
		Launch();
		Assert.Equal(minutes >= 180, On("maxBuge"));
		Assert.Contains("getGoldLAbel: " + gold, Run("tap stockCheker ShowGetSomething"));
		// A chest counts as unopened when its sprite name does not end in "-op".
		Assert.Equal(chests, Enumerable.Range(0, 4).Count(i => !Get<UISprite>("stockBox" + i).spriteName.EndsWith("-op")));
		Assert.Equal(chests > 0, Get<UIButton>("GetItemsButton").enabled);
	}

	[Fact]
	public void WeaponListSortsByRarityOrderObtainedAndType () {
		Save("BlackSmisOpen", "TrainingTyutorealFlg6");
		GetState.AddItemData(2);
		GetState.AddItemData(1);
		Launch();
		string s = Run("tap MainControoler OpenBlackSmisWindow", "tap MainControoler OpenMageMaterialWindow");
		Assert.Equal("Mage Staff,Iron Staff,Wooden Staff", Names(s));
		// Each sort tap moves to the next order. The fourth tap is back at "Rarity: High", so four
		// orders cycle.
		Assert.Equal("Wooden Staff,Iron Staff,Mage Staff", Names(Run("tap materialItemWindow SortButton")));
		s = Run("tap materialItemWindow SortButton");
		Assert.Equal("Iron Staff,Mage Staff,Wooden Staff", Names(s));
		Assert.Contains("itemSortText: Order obtained", s);
		Assert.Contains("itemSortText: Type", Run("tap materialItemWindow SortButton"));
		Assert.Contains("itemSortText: Rarity: High", Run("tap materialItemWindow SortButton"));
	}

	[Fact]
	public void MaterialListSortsByRarityOrderObtainedAndId () {
		Save("BlackSmisOpen", "TrainingTyutorealFlg6");
		GetState.AddMaterialData(5, 0);
		GetState.AddMaterialData(2, 2);
		GetState.AddMaterialData(9, 1);
		Launch();
		// The third tap picks the first plate, which opens the material list.
		string s = Run("tap MainControoler OpenBlackSmisWindow", "tap MainControoler OpenMageMaterialWindow", "tap ItemPlate(Clone) DisideButton");
		Assert.Equal("Earth Material,Combo Material,Luck Material", Names(s));
		Assert.Equal("Luck Material,Combo Material,Earth Material", Names(Run("tap materialWindow SortButton")));
		Assert.Equal("Combo Material,Earth Material,Luck Material", Names(Run("tap materialWindow SortButton")));
		s = Run("tap materialWindow SortButton");
		Assert.Equal("Earth Material,Luck Material,Combo Material", Names(s));
		Assert.Contains("materialSortText: Type", s);
	}

	[Fact]
	public void MaterialPlatesMoveSixRowsAndStopAtTheListsEnds () {
		Save("BlackSmisOpen", "TrainingTyutorealFlg6");
		for(int i = 0; i < 8; i++){
			GetState.AddMaterialData(i, 0);
		}
		Launch();
		// Six plates show at once, from item 0 to 5.
		Run("tap MainControoler OpenBlackSmisWindow", "tap MainControoler OpenMageMaterialWindow", "tap ItemPlate(Clone) DisideButton", "wait 0.1");
		Assert.Equal(new[]{0, 1, 2, 3, 4, 5}, Plates().Select(p => p.itemIndex));
		Run("drag materialGrid 1.3");
		MaterialPlate[] p6 = Plates();
		Assert.Equal(new[]{2, 3, 4, 5, 6, 7}, p6.Select(p => p.itemIndex));
		Assert.Equal(ItemData.MaterialNameEn[GetState.HaveMaterialDataList[6].ID], p6[4].itemNameLabel.text);
		// Plates sit 0.437 apart, so item 6 lies 6 × 0.437 = 2.622 below its startPlate.
		Assert.Equal(p6[4].startPlate.transform.position.y - 0.437f * 6, p6[4].transform.position.y, 3);
		Assert.True(p6[3].transform.position.y > p6[4].transform.position.y);
		// A further 0.6 drag cannot pass the last item, and −3 goes back to the top.
		Run("drag materialGrid 0.6");
		Assert.Equal(new[]{2, 3, 4, 5, 6, 7}, Plates().Select(p => p.itemIndex));
		Assert.True(Plates()[0].transform.position.y >= 1.6f);
		Run("drag materialGrid -3");
		Assert.Equal(new[]{0, 1, 2, 3, 4, 5}, Plates().Select(p => p.itemIndex));
		Assert.True(Plates()[5].transform.position.y < -1.8f);
	}

	[Theory]
	[InlineData("OpenAreanaButton", 5, 4, "yesNoWindow")]
	[InlineData("OpenBlackSmisWindow", 6, 4, "blackSmisWindow")]
	[InlineData("OpenPowerUPWindow", 9, 2, "powerUpWindow")]
	public void TutorialWaitsASecondThenPagesToItsEndAction (string open, int topic, int pages, string next) {
		Later("BlackSmisOpen", "OpenAltimataDungeon");
		Run("tap MainControoler " + open);
		UILabel text = Get<UILabel>("tyutorealText");
		string first = text.text;
		// A tap within the first second is ignored, so the text stays on the first page.
		Run("tap tyutorealWindow TyutorealButton");
		Assert.Equal(first, text.text);
		Run("wait 1");
		// After the wait, pages − 1 taps reach the last page. The next window opens only on the
		// final tap, which also saves the topic's flag.
		for(int i = 1; i < pages; i++){
			Run("tap tyutorealWindow TyutorealButton");
		}
		Assert.True(On("tyutorealWindow") && !On(next));
		Run("tap tyutorealWindow TyutorealButton");
		Assert.True(!On("tyutorealWindow") && On(next));
		Assert.Equal(1, PlayerPrefs.GetInt("TrainingTyutorealFlg" + topic));
		Assert.False(GlobalParam.tyutorealOpenFlg);
	}

	[Fact]
	public void HelpHoldsItsTopicUntilTheLastPageCloses () {
		Later();
		// Once Help0's topic is open, the Help1 tap and the close tap are ignored and the
		// treasure-level topic stays.
		Run("tap MainControoler OpenHelpWindow", "tap helpWindow Help0Button", "tap helpWindow Help1Button", "tap helpWindow CloseHelpWindow");
		Assert.True(On("helpWindow"));
		Assert.Equal("About treasure level", Get<UILabel>("tyutorealTitle").text);
		Run("tap tyutorealWindow TyutorealButton", "tap tyutorealWindow TyutorealButton", "tap tyutorealWindow TyutorealButton");
		Assert.False(On("tyutorealWindow"));
		// Only after its last page closes does Help1 open its own topic.
		Assert.Contains("tyutorealTitle: About chain", Run("tap helpWindow Help1Button"));
	}
}
