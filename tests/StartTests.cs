/*
 * Checks start-up: an empty save launches into Opening and writes the starting unit items, and
 * taps on a yes/no window after it has closed leave level and gold unchanged.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest {

	[Fact]
	public void FirstLaunchBuildsTheSaveAndGoesToTheOpening () {
		string screen = Launch();
		Assert.Contains("== Opening ==", screen);
		Assert.Equal(0, PlayerPrefs.GetInt("UnitItem0_0"));
		Assert.Equal(-1, PlayerPrefs.GetInt("UnitItem0_1"));
		screen = Run("load Home");
		Assert.Contains("levelLabel: Lv.1", screen);
	}

	[Fact]
	public void TapOnAHiddenWindowsButtonChangesNothing () {
		HomeTests.Save();
		PlayerPrefs.SetString("HaveGold", "1000");
		Launch();
		Run("tap MainControoler LevelUPButton", "tap yesNoWindow NoButton", "tap yesNoWindow YesButton");
		Assert.Equal(1, PlayerPrefs.GetInt("unitLevel0"));
		Assert.Equal("1000", PlayerPrefs.GetString("HaveGold"));
	}
}
