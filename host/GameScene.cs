/*
 * Builds the Game scene from code: a GameControoler object with its effect list and windows, the
 * player with its camera, the walls, stairs, six enemies read from a table, four heal items, and
 * the scenery and weather. Wall, Box and Shots are small helpers. Box returns its collider so
 * callers can change its size. Shots makes a volley and parks it under the prefab holder through
 * Prefab. Fields are wired right after each object is made, so anything another part needs is
 * built first, such as the effects before the cristal and the box and cristal before the enemies.
 */
using UnityEngine;

/// <summary>
/// The "Game" scene: one dungeon floor with the player, enemies, items and the weather.
/// </summary>
public static partial class Host {

	static void BuildGame () {
		SoundController sound = Sound("soundControoler");
		GameObject gc = Obj("GameControoler");
		GameControoler game = gc.AddComponent<GameControoler>();
		BattleViwe battleView = gc.AddComponent<BattleViwe>();
		// Seven effects, effect0 to effect6, each moved under the prefab holder; effect[3] later
		// becomes the cristal's hide effect.
		battleView.effect = new GameObject[7];
		for(int i = 0; i < battleView.effect.Length; i++){
			battleView.effect[i] = Obj("effect" + i);
			Prefab(battleView.effect[i]);
		}
		game.battleView = battleView;
		game.soundControoler = sound;
		game.distance = 10;

		// The tutorial and yes/no windows start inactive; the same yes/no object serves as the
		// tutorial's jugeWindow and the game's yesNoWindow.
		TyutorealWindow tyutoreal = Comp<TyutorealWindow>("tyutorealWindow", null, false);
		tyutoreal.title = Label("tyutorealTitle", tyutoreal.gameObject);
		tyutoreal.text = Label("tyutorealText", tyutoreal.gameObject);
		tyutoreal.soundControoler = sound;
		YesNoWindowControoler yesNo = Comp<YesNoWindowControoler>("yesNoWindow", null, false);
		yesNo.text = Label("yesNoText", yesNo.gameObject);
		yesNo.soundControoler = sound;
		tyutoreal.jugeWindow = yesNo.gameObject;
		game.tyutorealWindow = tyutoreal.gameObject;
		game.yesNoWindow = yesNo.gameObject;

		// the player and the camera
		GameObject player = Obj("player");
		player.tag = "Player";
		// The player starts below the centre, at y -1.5, between the side walls at x -1.7 and 1.7.
		player.transform.position = new Vector3(0, -1.5f, 0);
		player.AddComponent<CharacterController>();
		player.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
		GameObject body = Obj("playerBody", player);
		body.transform.localPosition = Vector3.zero;
		// The body carries a 0.3 trigger box, with depth 1 from Box, plus a Rigidbody, and
		// ColliderCheck below reports its contacts to both player controllers.
		Box(body, 0.3f, true);
		body.AddComponent<Rigidbody>();
		CharacterControoler chara = player.AddComponent<CharacterControoler>();
		chara.playerFlg = true;
		chara.gameControoler = game;
		// Three shots side by side at local x -0.2, 0 and 0.2.
		chara.bulletGrupe = Shots("PlayerShot", 3);
		ScorpController scorp = player.AddComponent<ScorpController>();
		scorp.target = player.transform;
		scorp.childorennObj = body.transform;
		// The slow-mode marker starts hidden.
		scorp.slowMode = Obj("slowMode", null, false);
		scorp.speed = new Vector2(0.02f, 0.02f);
		ColliderCheck check = body.AddComponent<ColliderCheck>();
		check.charactorControoler = chara;
		check.scorpControoler = scorp;
		game.torejyarMoveTarget = player;
		GameObject camera = Obj("MainCamera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraMove>().player = player.transform;

		// walls, the fall zone, the spike and the stairs
		Box(Wall("sideWall0", -1.7f, 0, "side"), 0, false).size = new Vector3(0.2f, 20, 1);
		Box(Wall("sideWall1", 1.7f, 0, "side"), 0, false).size = new Vector3(0.2f, 20, 1);
		Box(Wall("topWall", 0, 4.5f, "Untagged"), 0, false).size = new Vector3(3.5f, 0.2f, 1);
		GameObject fall = Wall("fallZone", -1.0f, 1.5f, "Untagged");
		// Wall has already set layer 12, so this must come after it to move the fall zone to layer
		// 13.
		fall.layer = 13;
		Box(fall, 0.5f, true);
		// The Spike tag makes Wall put the spike on layer 0 instead of 12.
		GameObject spike = Wall("spike", 1.2f, -1.5f, "Spike");
		Box(spike, 0.2f, true);
		DemoStairs stairs = Comp<DemoStairs>("stairs");
		stairs.transform.position = new Vector3(-1.2f, -2.2f, 0);
		// The stairs use a 2D trigger box, unlike the 3D boxes that Box adds.
		BoxCollider2D stairsBox = stairs.gameObject.AddComponent<BoxCollider2D>();
		stairsBox.size = new Vector2(0.3f, 0.3f);
		stairsBox.isTrigger = true;
		stairs.teleportPoint = Obj("teleportPoint");
		stairs.teleportPoint.transform.position = new Vector3(0, 0.5f, 0);

		// enemies and what they drop
		GameObject enemyShot = Shots("EnemyShot", 1);
		GameObject box = Obj("TorejyarBox");
		box.AddComponent<TorejyarBox>();
		Box(box, 0.3f, true);
		Prefab(box);
		GameObject cristal = Obj("Cristal");
		CristalObj cristalObj = cristal.AddComponent<CristalObj>();
		cristal.AddComponent<SpriteRenderer>();
		// Three blank sprites, since the host's art is blank.
		cristalObj.torejyarSprite = new Sprite[]{new Sprite(), new Sprite(), new Sprite()};
		cristal.AddComponent<TweenPosition>().enabled = false;
		cristal.AddComponent<TweenScale>().enabled = false;
		cristalObj.hideEff = battleView.effect[3];
		Box(cristal, 0.3f, true);
		Prefab(cristal);
		// Each row holds {moveType, enemyID, x, y}, with x and y in hundredths: {2, 1, 80, 200}
		// puts enemy1 at (0.8, 2.0). Only the last row has enemyID 3, so enemy5 alone is a boss,
		// placed at (0, 11).
		int[,] enemies = {{0, 0, 0, 100}, {2, 1, 80, 200}, {5, 0, -80, 220}, {9, 2, 50, 300}, {14, 4, -50, 150}, {12, 3, 0, 1100}};
		for(int i = 0; i < enemies.GetLength(0); i++){
			GameObject e = Obj("enemy" + i);
			e.transform.position = new Vector3(enemies[i, 2] * 0.01f, enemies[i, 3] * 0.01f, 0);
			e.AddComponent<Rigidbody>();
			// Enemies get a solid box, while the player's body box is a trigger.
			Box(e, 0.3f, false);
			CharacterControoler c = e.AddComponent<CharacterControoler>();
			c.gameControoler = game;
			c.enemyID = enemies[i, 1];
			c.bossFlg = enemies[i, 1] == 3;
			c.bulletGrupe = enemyShot;
			c.shotInterval = 3.0f;
			c.torejyarBoxPrefab = box;
			c.cristalPrefab = cristal;
			EnemyControoler ec = e.AddComponent<EnemyControoler>();
			ec.moveType = enemies[i, 0];
			ec.moveSpeed = 0.5f;
			// The movement controller gets the same boss flag that CharacterControoler took from
			// the enemy ID.
			ec.bossFlg = c.bossFlg;
		}

		// heal items
		for(int i = 0; i < 4; i++){
			GameObject heal = Obj("healItem" + i);
			// Heal items sit at x -0.9, -0.3, 0.3 and 0.9, all at y -0.6.
			heal.transform.position = new Vector3(-0.9f + i * 0.6f, -0.6f, 0);
			HealItem h = heal.AddComponent<HealItem>();
			h.itemID = i;
			h.battleView = battleView;
			// When the tween finishes it calls the item's ReversMove.
			heal.AddComponent<TweenPosition>().onFinished = h.ReversMove;
			Box(heal, 0.2f, true);
		}

		// scrolling, sorting and the weather
		Obj("background").AddComponent<ObjMove>();
		GameObject rock = Obj("rock");
		rock.AddComponent<CharacterController>();
		// The rock carries a CharacterController, and its ObjMove is flagged to use it.
		rock.AddComponent<ObjMove>().charactorControolerFlg = true;
		for(int i = 0; i < 2; i++){
			GameObject tree = Obj("tree" + i);
			// The trees sit at (-0.5, 0) and (0.5, 2), one sort step above their base order.
			tree.transform.position = new Vector3(i - 0.5f, i * 2.0f, 0);
			tree.AddComponent<SpriteSorter>().sortOrderOffset = 1;
		}
		WetherControoler wether = Comp<WetherControoler>("wetherControoler");
		GameObject cloud = Obj("wether");
		// The cloud's renderer starts with its own blank material, separate from the five weather
		// materials below.
		wether.wetherMaterial = cloud.AddComponent<MeshRenderer>();
		wether.wetherMaterial.material = new Material();
		wether.wetherObjMove = cloud.AddComponent<AltimateObjMove>();
		wether.wetherObjMove.speed = 0.25f;
		wether.wetherMaterials = new Material[5];
		for(int i = 0; i < wether.wetherMaterials.Length; i++){
			wether.wetherMaterials[i] = new Material();
			// The materials are told apart only by their names, wether0 to wether4.
			wether.wetherMaterials[i].name = "wether" + i;
		}
		// Rain, rain sprite and fine-weather objects all start hidden.
		wether.rainObj = Obj("rainObj", null, false);
		wether.rainSprite = Obj("rainSprite", null, false);
		wether.fineObj = Obj("fineObj", null, false);
	}

	static GameObject Wall (string name, float x, float y, string tag) {
		GameObject go = Obj(name);
		go.transform.position = new Vector3(x, y, 0);
		go.tag = tag;
		// Every wall goes on layer 12 except one tagged Spike, which goes on layer 0.
		go.layer = tag == "Spike" ? 0 : 12;
		return go;
	}

	static BoxCollider Box (GameObject go, float size, bool trigger) {
		BoxCollider box = go.AddComponent<BoxCollider>();
		// A square of the given side, always 1 deep.
		box.size = new Vector3(size, size, 1);
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// A volley prefab: shots side by side, each with a spinning look.
	/// </summary>
	static GameObject Shots (string name, int n) {
		GameObject grupe = Obj(name);
		BulletGrupeControoler bullet = grupe.AddComponent<BulletGrupeControoler>();
		bullet.shotAttacks = new ShotAttacks[n];
		for(int i = 0; i < n; i++){
			GameObject shot = Obj("shot", grupe);
			// Centres the shots on the group 0.2 apart: for n = 3, i = 0 gives (0 - 1) * 0.2 =
			// -0.2, and i = 2 gives 0.2.
			shot.transform.localPosition = new Vector3((i - (n - 1) * 0.5f) * 0.2f, 0, 0);
			bullet.shotAttacks[i] = shot.AddComponent<ShotAttacks>();
			Box(shot, 0.1f, true);
			// Each shot has a child look object whose rotation tween starts disabled.
			Obj("shotLook", shot).AddComponent<TweenRotation>().enabled = false;
		}
		// Moved under the holder only after every shot is attached, so the whole volley goes with
		// it.
		Prefab(grupe);
		return grupe;
	}
}
