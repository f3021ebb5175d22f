/*
 * Drives the Game scene end to end under xUnit. Each test builds a floor with Floor, which
 * launches, saves tutorial 1 as done and a cleared-floor count, and loads Game. The test then
 * places objects with Put, steps time with Run("wait …") and reads positions, HP, GlobalParam
 * statics, PlayerPrefs and the screen text that Run returns. GlobalParam and PlayerPrefs are
 * shared statics that the base constructor resets before every test, so a test may set them
 * without leaking into the next. Theories feed tables of enemy move types, wall bounces, shot
 * sides and heal amounts through the same steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : GameTest {

	// The floor past tutorial 1, built but not yet started: fields set now count from Start.
	static void Floor (int cleared = 0) {
		Launch();
		PlayerPrefs.SetInt("TrainingTyutorealFlg1", 1);
		// cleared becomes ClearDansion: 0 leaves the weather unrolled and 1 lets it roll, as the
		// two weather tests check.
		PlayerPrefs.SetInt("ClearDansion", cleared);
		Engine.Load("Game");
	}

	static Transform T (string name) {
		return Engine.Find(name).transform;
	}

	static void Put (string name, Vector3 p) {
		T(name).position = p;
	}

	static CharacterControoler Player {
		get { return Get<CharacterControoler>("player"); }
	}

	/// <summary>
	/// A fixed spot, 1.2 right of and 0.5 above the origin, where tests drop enemies, volleys and
	/// chests.
	/// </summary>
	static readonly Vector3 Side = new Vector3(1.2f, 0.5f, 0);

	[Fact]
	public void AFloorGoesFromTutorialToClearToTheNextFloorQuestion () {
		Launch();
		Assert.Contains("tyutorealTitle: Tutorial 1", Run("load Game"));
		Assert.Equal(GlobalParam.STEP.TYUTOREAL, GlobalParam.nowStep);
		// During the tutorial step the scroll is held, so a full second of waiting must leave the
		// background's y unchanged.
		float y = T("background").position.y;
		Run("wait 1");
		Assert.Equal(y, T("background").position.y);
		// Seven taps page through tutorial 1. After them its flag is saved and distance still sits
		// just under 10.
		for(int i = 0; i < 7; i++){
			Run("tap tyutorealWindow TyutorealButton");
		}
		Assert.Equal(1, PlayerPrefs.GetInt("TrainingTyutorealFlg1"));
		Assert.InRange(GlobalParam.distance, 9.99f, 10f);
		Run("wait 1");
		Assert.Equal(GlobalParam.STEP.GAME, GlobalParam.nowStep);
		// One second of play takes distance from about 10 to about 9.47, so it falls by roughly
		// half a unit a second.
		Assert.InRange(GlobalParam.distance, 9.45f, 9.5f);
		// At half a unit a second, 0.2 runs out inside the next 0.5 s wait, so the floor clears,
		// tutorial 2 opens and ClearDansion counts 1.
		GlobalParam.distance = 0.2f;
		Assert.Contains("tyutorealTitle: Tutorial 2", Run("wait 0.5"));
		Assert.Equal(GlobalParam.STEP.GAMECLEAR, GlobalParam.nowStep);
		Assert.Equal(1, PlayerPrefs.GetInt("ClearDansion"));
		// A clear removes every enemy.
		Assert.DoesNotContain(Engine.Objects, o => o.GetComponent<EnemyControoler>() != null);
		string screen = Run("wait 1");
		// Tutorial 2 is paged through until its window closes, at most ten taps; the floor-2
		// question follows it.
		for(int i = 0; i < 10 && Engine.Find("tyutorealWindow").activeSelf; i++){
			screen = Run("tap tyutorealWindow TyutorealButton");
		}
		Assert.Contains("yesNoText: Go on to floor [ffcc00]2[-]?", screen);
		// No ends the run on the Result screen.
		Assert.Contains("== Result ==", Run("tap yesNoWindow NoButton"));
	}

	[Fact]
	public void ALaterClearAsksAtOnceAndYesGoesAFloorDeeper () {
		Floor();
		// With tutorial 2 already marked as seen, a clear asks about the next floor at once.
		PlayerPrefs.SetInt("TrainingTyutorealFlg2", 1);
		Run("wait 0.05");
		GlobalParam.distance = 0;
		// The spike leaves the player at 85 of 100 HP, and that value must carry into floor 2.
		Put("player", T("spike").position);
		Run("wait 0.05");
		GlobalParam.distance = 0;
		Assert.Contains("yesNoText: Go on to floor [ffcc00]2[-]?", Run("wait 0.05"));
		// Yes reloads Game one floor deeper, with missionID at 1.
		Assert.Contains("== Game ==", Run("tap yesNoWindow YesButton"));
		Assert.Equal(1, GlobalParam.missionID);
		Run("wait 0.05");
		// HP is carried over from the last floor rather than refilled.
		Assert.Equal(85, Player.HP);
		GlobalParam.distance = 0;
		Assert.Contains("yesNoText: Go on to floor [ffcc00]3[-]?", Run("wait 0.05"));
		// Two clears in this run make ClearDansion 2.
		Assert.Equal(2, PlayerPrefs.GetInt("ClearDansion"));
		// a dungeon entered from Home starts at full HP
		Run("load Home", "load Game");
		Assert.Equal(100, Player.HP);
	}

	[Fact]
	public void SwipesMoveThePlayerInsideTheScrollingBandAndAFallKillsIt () {
		Floor();
		PlayerPrefs.SetInt("SlowMode", 1);
		Transform p = T("player");
		float y = p.position.y;
		Run("touch 10 0");
		Assert.Equal(0.2f, p.position.x, 3);
		// One frame of scroll: the band climbs 0.5 a second, so y gains 0.5/60 ≈ 0.0083 in a 1/60
		// s frame.
		Assert.Equal(y + 0.5f / 60, p.position.y, 3);
		Run("touch 5 0 -10 0");
		Assert.Equal(0f, p.position.x, 3);
		// Once the touches are over, SlowMode drops timeScale to 0.1 and shows the slowMode
		// marker.
		Run("wait 0.05");
		Assert.Equal(0.1f, Time.timeScale);
		Assert.True(Engine.Find("slowMode").activeSelf);
		// A huge swipe restores full speed and pins the player at the band's corner, x 1.5 and y
		// GlobalParam.maxY. The body object follows to the same spot.
		Run("touch 1000 1000");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(new Vector2(1.5f, GlobalParam.maxY), (Vector2)p.position);
		Assert.Equal(p.position, T("playerBody").position);
		GlobalParam.getGold = 50;
		// Placed 0.2 right of the fall zone, the player is pulled left and stays in Game for 0.04
		// s. The run then ends on Result with the 50 gold lost.
		Put("player", T("fallZone").position + new Vector3(0.2f, 0, 0));
		Run("wait 0.02");
		float x = p.position.x;
		Assert.Contains("== Game ==", Run("wait 0.02"));
		Assert.True(p.position.x < x);
		Assert.Contains("== Result ==", Run("wait 0.3"));
		Assert.Equal(0, GlobalParam.getGold);
	}

	[Fact]
	public void CameraAndBackgroundScrollAndSortersSetDepthOnce () {
		Floor();
		// After a second the camera has climbed about 0.5 while background and rock sit about 0.5
		// below the start.
		Run("wait 1");
		Assert.InRange(T("MainCamera").position.y, 0.48f, 0.5f);
		Assert.InRange(T("background").position.y, -0.5f, -0.48f);
		Assert.InRange(T("rock").position.y, -0.5f, -0.48f);
		// The weather texture scrolls by Time.time × 0.25, wrapped into 0 to 1.
		Assert.Equal(Mathf.Repeat(Time.time * 0.25f, 1), Get<MeshRenderer>("wether").sharedMaterial.GetTextureOffset("_MainTex").y, 4);
		// Each tree gets its own depth: z is −1 for tree0 and −0.8 for tree1. Afterwards tree0 has
		// no SpriteSorter, so the depth is set once.
		Assert.Equal(-1f, T("tree0").position.z, 4);
		Assert.Equal(-0.8f, T("tree1").position.z, 4);
		Assert.Null(Get<SpriteSorter>("tree0"));
		// in the mine the camera trails the player sideways
		GlobalParam.materialDansionFlg = true;
		Put("player", new Vector3(1.5f, 0, 0));
		// Half a second after the player moves to x 1.5, the camera is at about x 0.5 and y 0.74.
		Run("wait 0.5");
		Assert.InRange(T("MainCamera").position.x, 0.49f, 0.56f);
		Assert.InRange(T("MainCamera").position.y, 0.72f, 0.76f);
	}

	[Fact]
	public void EnemiesMoveFallAndTheBossHoldsTheClearUntilItDies () {
		Floor();
		Run("wait 0.5");
		Assert.InRange(T("enemy1").position.y, 1.74f, 1.76f);
		// Both enemies are put in the fall zone, but only enemy0 falls, with sound se13; enemy3
		// stays.
		Put("enemy0", T("fallZone").position);
		Put("enemy3", T("fallZone").position);
		Assert.Contains("> sound se13", Run("wait 0.3"));
		Assert.Null(Engine.Find("enemy0"));
		Assert.NotNull(Engine.Find("enemy3"));
		// the boss in sight: the others go, the floor waits for the boss
		GlobalParam.distance = 0.3f;
		// The boss is frozen with 5 HP one unit right of and above the player. With distance at
		// 0.3 it comes into view: the battle flag is raised and every other enemy goes.
		Get<EnemyControoler>("enemy5").moveSpeed = 0;
		Get<CharacterControoler>("enemy5").HP = 5;
		Put("enemy5", T("player").position + new Vector3(1, 1, 0));
		Run("wait 0.05");
		Assert.True(GlobalParam.bossBattleFlg);
		Assert.Single(Engine.Objects, o => o.GetComponent<EnemyControoler>() != null);
		// A second later distance has run out, yet the step stays GAME while the boss lives.
		Run("wait 1");
		Assert.Equal(GlobalParam.STEP.GAME, GlobalParam.nowStep);
		int gold = GlobalParam.getGold;
		// Straight above the player, the boss is in the path of the upward volleys. Its death pays
		// 300 gold, ends the battle and clears the floor.
		Put("enemy5", T("player").position + new Vector3(0, 1, 0));
		Run("wait 1.5");
		Assert.Equal(gold + 300, GlobalParam.getGold);
		Assert.False(GlobalParam.bossBattleFlg);
		Assert.Equal(GlobalParam.STEP.GAMECLEAR, GlobalParam.nowStep);
	}

	[Theory] // enemy move types: x and y of the first half second (1 on, -1 back, 0 still, 9 either)
	[InlineData(0, 9, 0)]
	[InlineData(1, 0, 9)]
	[InlineData(2, 0, -1)]
	[InlineData(3, 0, 1)]
	[InlineData(4, 9, -1)]
	[InlineData(5, -1, -1)]
	[InlineData(6, 9, -1)]
	[InlineData(7, -1, -1)]
	[InlineData(8, -1, -1)]
	[InlineData(9, 0, 0)]
	[InlineData(10, 1, 1)]
	[InlineData(11, 0, 0)]
	[InlineData(12, 9, 0)]
	[InlineData(13, -1, 9)]
	[InlineData(14, 0, 0)]
	[InlineData(15, 1, 1)]
	public void EachMoveTypeGoesItsOwnWay (int type, int dx, int dy) {
		// Floor leaves enemy0 unstarted, so the type set here is the one it starts with.
		Floor();
		Get<EnemyControoler>("enemy0").moveType = type;
		Put("enemy0", Side);
		Run("wait 0.5");
		Vector3 d = T("enemy0").position - Side;
		if(dx != 9){
			// Rounding to three places first turns drift such as 0.0004 into 0, so a still axis
			// reads 0 rather than ±1.
			Assert.Equal(dx, Math.Sign(Math.Round(d.x, 3)));
		}
		if(dy != 9){
			Assert.Equal(dy, Math.Sign(Math.Round(d.y, 3)));
		}
	}

	[Theory] // wall bounces: the type after a wall (layer 12), and 1 turned back, 0 went on, -1 unchecked
	[InlineData(0, "side", 0, 1)]
	[InlineData(1, "side", 1, 1)]
	[InlineData(2, "Untagged", 2, 1)]
	[InlineData(2, "side", 2, 0)]
	[InlineData(5, "side", 3, -1)]
	[InlineData(7, "Untagged", 0, -1)]
	[InlineData(10, "Untagged", 4, -1)]
	[InlineData(10, "side", 10, -1)]
	[InlineData(12, "side", 12, 1)]
	[InlineData(15, "side", 0, -1)]
	public void AWallTurnsOrChangesAnEnemy (int type, string tag, int after, int turn) {
		Floor();
		EnemyControoler e = Get<EnemyControoler>("enemy0");
		e.moveType = type;
		Put("enemy0", Side);
		// The first 0.1 s records the heading before the wall; the wall is then dropped right on
		// the enemy.
		Run("wait 0.1");
		Vector3 p = T("enemy0").position, before = p - Side;
		GameObject wall = Engine.Find("topWall");
		// The wall's tag changes the outcome: type 2 turns back on an untagged wall but goes on
		// through a side one.
		wall.tag = tag;
		wall.transform.position = p;
		Run("wait 0.02");
		Assert.Equal(after, e.moveType);
		p = T("enemy0").position;
		Run("wait 0.1");
		Vector3 now = T("enemy0").position - p;
		// The dot product of the travel before and after the wall is negative when the enemy
		// turned back. For example, (0.1, 0) before and (−0.1, 0) after give −0.01.
		float dot = before.x * now.x + before.y * now.y;
		if(turn >= 0){
			Assert.Equal(turn == 1, dot < 0);
		}
	}

	[Fact]
	public void ThePlayerFiresAVolleyUpThatHurtsTheEnemyItHits () {
		Floor();
		Get<EnemyControoler>("enemy0").moveSpeed = 0;
		Put("enemy0", new Vector3(0, 0.5f, 0));
		// After 1.05 s the player's volley is out: three shots, each with power 10 and speed 3.
		Run("wait 1.05");
		ShotAttacks[] shots = Engine.Find("PlayerShot(Clone)").GetComponentsInChildren<ShotAttacks>();
		Assert.Equal(3, shots.Length);
		Assert.All(shots, s => Assert.True(s.playerFlg && s.koukaNum == 10 && s.moveSpeed == 3));
		float y = shots[0].transform.position.y;
		Run("wait 0.4");
		// At speed 3, the 0.4 s wait moves the first shot 3 × 0.4 = 1.2 up.
		Assert.Equal(y + 1.2f, shots[0].transform.position.y, 2);
		// enemy0 starts with 30 HP, so one hit of power 10 leaves 20.
		Assert.Equal(20, Get<CharacterControoler>("enemy0").HP);
		// The middle shot hit the enemy and is gone, so Unity's null check is true.
		Assert.True(shots[1] == null);
		Run("wait 1.6");
		// the boss's, far above the rest
		ShotAttacks down = Engine.Objects.Select(o => o.GetComponent<ShotAttacks>()).Where(a => a != null && a.gameObject.activeInHierarchy).OrderBy(a => a.transform.position.y).Last();
		Assert.False(down.playerFlg);
		y = down.transform.position.y;
		Run("wait 0.1");
		// The boss's shot falls 0.3 in 0.1 s, also speed 3 but downward.
		Assert.Equal(y - 0.3f, down.transform.position.y, 2);
	}

	[Fact] // a volley that starts inside an enemy
	public void AVolleyFiredPointBlankHitsToo () {
		Floor();
		Get<EnemyControoler>("enemy0").moveSpeed = 0;
		Put("enemy0", new Vector3(0, -0.5f, 0));
		// An enemy under the spawn point still takes the 10 damage, and no error line appears.
		Assert.DoesNotContain("> error", Run("wait 1.05"));
		Assert.Equal(20, Get<CharacterControoler>("enemy0").HP);
	}

	[Theory] // shot sides and DestroyCheck
	[InlineData(false, "player", false, 90, false)]
	[InlineData(false, "enemy0", false, 30, false)]
	[InlineData(true, "player", false, 100, true)]
	[InlineData(true, "enemy0", false, 20, false)]
	[InlineData(true, "enemy0", true, 20, true)]
	public void AShotHurtsOnlyTheOtherSideAndStaysOnlyWhenItPierces (bool playerShot, string target, bool pierce, int hp, bool stays) {
		Floor();
		Run("wait 0.05");
		Put(target, Side);
		// A volley cloned from the EnemyShot object is given its side through playerFlg, power 10
		// and the game controller by hand.
		GameObject volley = UnityEngine.Object.Instantiate(Engine.Find("EnemyShot"), Side, Quaternion.identity);
		BulletGrupeControoler grupe = volley.GetComponent<BulletGrupeControoler>();
		grupe.playerFlg = playerShot;
		grupe.koukaNum = 10;
		grupe.gameContooler = Get<GameControoler>("GameControoler");
		ShotAttacks shot = volley.GetComponentInChildren<ShotAttacks>();
		shot.penetrationFlg = pierce;
		Run("wait 0.05");
		// The starting HP is 100 for the player and 30 for enemy0, so a hit reads 90 or 20 and a
		// miss leaves it unchanged.
		Assert.Equal(hp, Get<CharacterControoler>(target).HP);
		Assert.Equal(stays, shot != null);
	}

	[Fact]
	public void ThePlayerTakesTheSpikeAndAChestAndFallsInTheArenaKeepingTheGold () {
		Floor();
		GlobalParam.areanaFlg = true;
		Run("wait 0.05");
		Put("player", T("spike").position);
		Run("wait 0.05");
		Assert.Equal(85, Player.HP);
		GameObject box = UnityEngine.Object.Instantiate(Engine.Find("TorejyarBox"), Side, Quaternion.identity);
		// A chest of dropRearity 2 is counted in getTorejyarBox3 and takes torejyarLevel down by
		// one, from 3 to 2.
		box.GetComponent<TorejyarBox>().dropRearity = 2;
		GlobalParam.torejyarLevel = 3;
		Put("player", Side);
		Run("wait 0.05");
		Assert.Equal(1, GlobalParam.getTorejyarBox3);
		Assert.Equal(2, GlobalParam.torejyarLevel);
		Assert.True(box == null);
		// what the arena keeps goes on to the result's 1%
		GlobalParam.getGold = 500;
		Put("player", T("fallZone").position);
		// 1% of the 500 gold held gives 5, and the chest also survives the fall.
		Assert.Contains("== Result ==", Run("wait 0.3"));
		Assert.Equal(5, GlobalParam.getGold);
		Assert.Equal(1, GlobalParam.getTorejyarBox3);
	}

	[Fact]
	public void HealItemsBobUpSinkAwayAndHealOnTouch () {
		Floor();
		float y = T("healItem0").position.y;
		Run("wait 0.05");
		Player.HP = 30;
		Put("player", T("healItem1").position);
		Run("wait 0.05");
		// healItem1 adds half of the 100 max HP, taking 30 to 80.
		Assert.Equal(80, Player.HP);
		Assert.Null(Engine.Find("healItem1"));
		// By 0.9 s the item has bobbed 0.4 to 0.5 up; half a second later it is below its start.
		Run("wait 0.85");
		Assert.InRange(T("healItem0").position.y, y + 0.4f, y + 0.5f);
		Run("wait 0.5");
		Assert.True(T("healItem0").position.y < y);
		Assert.True(Get<TweenPosition>("healItem0").duration >= 1.06f);
		// The item is gone 3.7 s later.
		Run("wait 3.7");
		Assert.Null(Engine.Find("healItem0"));
	}

	[Theory] // heal and damage amounts, of a max HP of 210
	[InlineData("healItem0", 142)]
	[InlineData("healItem1", 205)]
	[InlineData("healItem2", 48)]
	[InlineData("healItem3", 210)]
	[InlineData("spike", 69)]
	public void HealItemsAndTheSpikeGoByTheMaxHp (string item, int hp) {
		Floor();
		GlobalParam.PlayerMaxHP = 210;
		Run("wait 0.05");
		Player.HP = 100;
		Put("player", T(item).position);
		Run("wait 0.05");
		// From 100 HP with a max of 210: healItem0 adds 20% (42) and healItem1 adds 50% (105).
		// healItem2 takes 25% (52.5, rounded down to 52) and the spike takes 15% (31.5, rounded
		// down to 31). healItem3 fills HP to the max.
		Assert.Equal(hp, Player.HP);
	}

	[Fact]
	public void AMineEnemyDropsACrystalThatThePlayerPicksUp () {
		Floor();
		// In the mine an enemy drops a crystal rather than a chest, and each drop raises
		// torejyarLevel by one.
		GlobalParam.materialDansionFlg = true;
		GlobalParam.torejyarLevel = 20;
		Get<EnemyControoler>("enemy0").moveSpeed = 0;
		Put("enemy0", new Vector3(0, 0.5f, 0));
		Run("wait 0.05");
		Get<CharacterControoler>("enemy0").HP = 5;
		Run("wait 1.5");
		Assert.Null(Engine.Find("enemy0"));
		Assert.Null(Engine.Find("TorejyarBox(Clone)"));
		CristalObj cristal = Get<CristalObj>("Cristal(Clone)");
		// The crystal's sprite is the one its rarity picks from torejyarSprite.
		Assert.Same(cristal.torejyarSprite[cristal.dropRearity], cristal.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(1f, cristal.GetComponent<TweenPosition>().to.y, 3);
		Assert.Equal(21, GlobalParam.torejyarLevel);
		Put("player", cristal.transform.position);
		Run("wait 0.05");
		// Picking the crystal up counts one box of some rarity and puts the level back to 20. The
		// crystal then moves off and is gone within half a second.
		Assert.Equal(1, GlobalParam.getTorejyarBox1 + GlobalParam.getTorejyarBox2 + GlobalParam.getTorejyarBox3);
		Assert.Equal(20, GlobalParam.torejyarLevel);
		Assert.True(cristal.torejyarBoxMoveFlg);
		Run("wait 0.5");
		Assert.True(cristal == null);
	}

	[Fact] // the ultimate dungeon's chests become stars
	public void AnUltimateEnemyDropsAChestThatTheResultTurnsIntoAStar () {
		Floor();
		GlobalParam.altimateDansionFlg = true;
		GlobalParam.torejyarLevel = 20;
		Get<EnemyControoler>("enemy0").moveSpeed = 0;
		Put("enemy0", new Vector3(0, 0.5f, 0));
		Run("wait 0.05");
		Get<CharacterControoler>("enemy0").HP = 5;
		Run("wait 1.5");
		TorejyarBox box = Get<TorejyarBox>("TorejyarBox(Clone)");
		// A rarity 0 chest from the ultimate dungeon becomes one power star in HaveStar once
		// Result has run.
		box.dropRearity = 0;
		Put("player", box.transform.position);
		Run("wait 0.05", "load Result", "wait 2");
		Assert.Equal(1, PlayerPrefs.GetInt("HaveStar"));
		Assert.NotNull(Engine.Find("Star(Clone)"));
	}

	[Fact]
	public void StairsTakeThePlayerToTheirPoint () {
		Floor();
		Run("wait 0.05");
		Put("player", T("stairs").position);
		Run("wait 0.02");
		// The stairs move the player to x 0 and y just over 0.5.
		Assert.Equal(0f, T("player").position.x, 3);
		Assert.InRange(T("player").position.y, 0.5f, 0.52f);
	}

	// The weather's scene as the objects show it, and the bonuses each look must give.
	static readonly Dictionary<string, int[]> Looks = new Dictionary<string, int[]> {
		{"fine -1", new[]{5, 0}}, {"cloud 1", new[]{0, 1}}, {"cloud 2", new[]{0, 3}},
		{"rain -1", new[]{3, 5}}, {"rain cloud 4", new[]{5, 7}}
	};

	/// <summary>
	/// Builds a key for Looks: "fine " or "rain " (rain needs both rainObj and rainSprite shown),
	/// then "cloud " when the cloud material shows, then the material's index in wetherMaterials,
	/// or −1 if it is not among them. For example, rain with cloud material 4 gives "rain cloud 4",
	/// which must come with bonuses 5 and 7.
	/// </summary>
	static string Look () {
		WetherControoler w = Get<WetherControoler>("wetherControoler");
		string look = w.fineObj.activeSelf ? "fine " : w.rainObj.activeSelf && w.rainSprite.activeSelf ? "rain " : "";
		look += w.wetherMaterial.gameObject.activeSelf ? "cloud " : "";
		// Only the fine sky is held still.
		Assert.Equal(w.fineObj.activeSelf, w.wetherObjMove.dontMoveFlg);
		return look + Array.IndexOf(w.wetherMaterials, w.wetherMaterial.material);
	}

	[Fact]
	public void AfterAClearTheWeatherSetsItsBonusesAndItsSky () {
		Floor(1);
		Run("wait 0.05");
		// A look missing from Looks makes the lookup throw, so any sky outside the five bands
		// fails.
		Assert.Equal(Looks[Look()], new[]{GlobalParam.wetherDropBunas, GlobalParam.wetherReaMonsterApper});
	}

	[Fact] // the weather bands
	public void NoWeatherBeforeTheFirstClearAndEachRollMatchesItsBand () {
		Floor(0);
		GlobalParam.wetherDropBunas = 9;
		Run("wait 0.05");
		// With no clear yet, no weather is rolled: a bare cloud, not from wetherMaterials, shows
		// and the preset bonus of 9 stays.
		Assert.Equal("cloud -1", Look());
		Assert.Equal(9, GlobalParam.wetherDropBunas);
		HashSet<string> seen = new HashSet<string>();
		// Forty rolls, each checked against its band. Across them "cloud 1" must come up at least
		// once.
		for(int i = 0; i < 40; i++){
			PlayerPrefs.SetInt("ClearDansion", 1);
			Run("load Game");
			seen.Add(Look());
			Assert.Equal(Looks[Look()], new[]{GlobalParam.wetherDropBunas, GlobalParam.wetherReaMonsterApper});
		}
		Assert.Contains("cloud 1", seen);
	}
}
