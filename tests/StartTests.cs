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
}
