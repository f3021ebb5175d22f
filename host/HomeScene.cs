/*
 * Builds the Home scene from code: the BGM, the camera and a MainControoler object, then every
 * menu window, most of them created inactive and wired to one another. A single SoundController
 * serves all the windows. BlackSmisControoler, ShopControoler, ADController and finally
 * MainControoler are all added to the one main object. Each window is made before anything that
 * keeps a reference to it, and links that run both ways, such as power-up and yes/no, or tutorial
 * and help, are set once both sides exist. MainControoler comes last, when every window it holds
 * has been built.
 */
using UnityEngine;

/// <summary>
/// The "Home" scene: the menu with MainControoler and every window it opens.
/// </summary>
public static partial class Host {

	static void BuildHome () {
		Bgm();
		// Setting the tag through the camera component tags its object.
		Obj("Camera").AddComponent<Camera>().tag = "MainCamera";
		GameObject main = Obj("MainControoler");
		main.tag = "MainControoler";
		SoundController sound = Sound("soundControoler");

		// notices
		ArratWindow arrat = Comp<ArratWindow>("arrartWindow", null, false);
		arrat.text = Label("arratText", arrat.gameObject);
		arrat.soundControler = sound;
		arrat.specialWindow = Obj("specialWindow", arrat.gameObject);
		LeaderBoardController leaderBoard = Comp<LeaderBoardController>("leaderBoradControoler");

		// tutorials and the help pages share one window
		TyutorealWindow tyutoreal = Comp<TyutorealWindow>("tyutorealWindow", null, false);
		tyutoreal.title = Label("tyutorealTitle", tyutoreal.gameObject);
		tyutoreal.text = Label("tyutorealText", tyutoreal.gameObject);
		tyutoreal.soundControoler = sound;
		// Colors(2) gives white and then (0.9, 1, 1, 1).
		tyutoreal.buttonColor = Colors(2);
		// Each name becomes a button called name plus Button, whose label shows the name itself;
		// OpenHelpWindow gives OpenHelpWindowButton with the text OpenHelpWindow.
		string[] menu = {"OpenTeamWindow", "OpenDansionWindow", "LevelUPButton", "OpenSellItemWindow", "OpenHelpWindow", "OpenOptionWindow"};
		GameObject menuRoot = Obj("menuButtons", main);
		tyutoreal.menuButton = new UIButton[menu.Length];
		tyutoreal.menuButtonLabel = new UILabel[menu.Length];
		for(int i = 0; i < menu.Length; i++){
			GameObject b = Button(menu[i] + "Button", menuRoot, menu[i]);
			tyutoreal.menuButton[i] = b.GetComponent<UIButton>();
			// The button object holds only a sprite and a UIButton, so this finds its child label.
			tyutoreal.menuButtonLabel[i] = b.GetComponentInChildren<UILabel>();
		}
		arrat.tyutorealWindow = tyutoreal.gameObject;

		HelpWindow help = Comp<HelpWindow>("helpWindow", null, false);
		// Help pages open in the tutorial window and write into its own title and text labels.
		help.helpDetealWindow = tyutoreal.gameObject;
		help.text = tyutoreal.text;
		help.title = tyutoreal.title;
		// Twelve labels, helpTitle0 to helpTitle11.
		help.titleLabel = Labels("helpTitle", help.gameObject, 12);
		help.souncControoler = sound;
		tyutoreal.helpWindow = help;

		// status and team
		UnitDetealWindow deteal = Comp<UnitDetealWindow>("unitDetealWindow", null, false);
		// These three labels have no parent, so they stay active while the detail window is hidden
		// and show on the printed screen whenever they hold text.
		deteal.levelLabel = Label("levelLabel", null);
		deteal.hpLabel = Label("hpLabel", null);
		deteal.goldLabel = Label("goldLabel", null);
		deteal.weaponNameLabel = Label("weaponNameLabel", deteal.gameObject);
		deteal.shieldNameLabel = Label("shieldNameLabel", deteal.gameObject);
		deteal.unitLevelLabel = Label("unitLevelLabel", deteal.gameObject);
		deteal.unitHpLabel = Label("unitHpLabel", deteal.gameObject);
		deteal.soundControoler = sound;

		// power up
		PowerUpWindow powerUp = Comp<PowerUpWindow>("powerUpWindow", null, false);
		// Four labels each, numbered 0 to 3, one set per plate.
		powerUp.plateTitle = Labels("plateTitle", powerUp.gameObject, 4);
		powerUp.plateText = Labels("plateText", powerUp.gameObject, 4);
		powerUp.starNum = Labels("starNum", powerUp.gameObject, 4);
		powerUp.haveStartNum = Label("haveStartNum", powerUp.gameObject);
		powerUp.arrartWindow = arrat.gameObject;
		powerUp.soundControoler = sound;
		// The blacksmith effect window and effect start hidden, with their tweens and typewriter
		// disabled.
		powerUp.blackSmisEffWindow = Obj("blackSmisEffWindow", null, false);
		powerUp.blackSmisEffWindow.AddComponent<TweenScale>().enabled = false;
		powerUp.blackSmisEff = Obj("blackSmisEff", null, false);
		powerUp.blackSmisEff.AddComponent<UILabel>();
		powerUp.blackSmisEff.AddComponent<TweenScale>().enabled = false;
		powerUp.blackSmisEff.AddComponent<TypewriterEffect>().enabled = false;
		arrat.powerUpWindow = powerUp.gameObject;
		tyutoreal.powerUpWindow = powerUp.gameObject;

		// yes / no
		YesNoWindowControoler yesNo = Comp<YesNoWindowControoler>("yesNoWindow", null, false);
		yesNo.text = Label("yesNoText", yesNo.gameObject);
		// Tap searches this button and then its parents, so a method on YesNoWindowControoler can
		// be reached from either button.
		Button("YesButton", yesNo.gameObject, "YES");
		Button("NoButton", yesNo.gameObject, "NO");
		yesNo.soundControoler = sound;
		yesNo.arrartWindow = arrat.gameObject;
		yesNo.unitDetealWindow = deteal;
		yesNo.powerUpWindow = powerUp.gameObject;
		// Power-up and yes/no hold each other, so this link is set only once both exist.
		powerUp.yesNoWindowControoler = yesNo;
		tyutoreal.yesNoWindow = yesNo.gameObject;
		// The tutorial keeps the same yes/no object under two fields.
		tyutoreal.jugeWindow = yesNo.gameObject;

		// blacksmith
		GameObject blackSmisWindow = Obj("blackSmisWindow", null, false);
		tyutoreal.blackSmis = blackSmisWindow;
		BlackSmisControoler blackSmis = main.AddComponent<BlackSmisControoler>();
		blackSmis.soundControoler = sound;
		blackSmis.arratWindow = arrat.gameObject;
		// The confirm window is a child of main, so tapping mageYes with MageYesButton, or mageNo
		// with MageNoButton, climbs to main and reaches BlackSmisControoler.
		blackSmis.mageWindow = Obj("mageWindow", main, false);
		blackSmis.mageText = Label("mageText", blackSmis.mageWindow);
		Button("mageYes", blackSmis.mageWindow, "YES");
		Button("mageNo", blackSmis.mageWindow, "NO");

		MaterialItemWindowControoler materialItem = Comp<MaterialItemWindowControoler>("materialItemWindow", null, false);
		materialItem.gridObj = Obj("itemGrid", materialItem.gameObject);
		// Rows are 0.4415 apart in this grid and in the sell grid.
		materialItem.gridObj.AddComponent<UIGrid>().cellHeight = 0.4415f;
		materialItem.startPlate = Obj("StartItemPlate", materialItem.gridObj);
		// Start plates are placed by world position at y 1.0, not relative to their grid.
		materialItem.startPlate.transform.position = new Vector3(0, 1.0f, 0);
		// Built active and then parked under the inactive holder, so it stays out of play while
		// its clones come out active.
		materialItem.generatePlate = ItemPlateObj("ItemPlate", null, true).gameObject;
		Prefab(materialItem.generatePlate);
		materialItem.sortText = Label("itemSortText", materialItem.gameObject);
		materialItem.soundControoler = sound;
		materialItem.bloackSmisControoler = blackSmis;
		materialItem.unitDetealWindowControoler = deteal;
		materialItem.arratWindow = arrat.gameObject;

		MaterialWindowControoler material = Comp<MaterialWindowControoler>("materialWindow", null, false);
		material.gridObj = Obj("materialGrid", material.gameObject);
		material.gridObj2 = Obj("shopMaterialGrid", material.gameObject);
		material.startPlate = Obj("StartPlate", material.gridObj);
		material.startPlate.transform.position = new Vector3(0, 1.0f, 0);
		// Three objects are named StartItemPlate, so commands tell them apart by path, as in
		// materialWindow/StartItemPlate, or by count, as in StartItemPlate#2 for the second active
		// one.
		material.shopStartPlate = Obj("StartItemPlate", material.gridObj2);
		material.shopStartPlate.transform.position = new Vector3(0, 1.0f, 0);
		material.generatePlate = MaterialPlateObj("MaterialPlate", null, true).gameObject;
		Prefab(material.generatePlate);
		// The empty-list label starts hidden, and its text depends on the device language.
		material.noSkillLabel = Obj("noSkillLabel", material.gameObject, false);
		material.noSkillLabel.AddComponent<UILabel>().text = Text("マテリアルがありません", "No materials");
		material.haveSkillNum = Label("haveSkillNum", material.gameObject);
		material.sortText = Label("materialSortText", material.gameObject);
		// the rows' spacing that MaterialPlate recycles with, so a moved row keeps the list's order
		material.margin = 0.437f;
		material.shopSortText = Label("shopSortText", material.gameObject);
		material.soundController = sound;
		material.bloackSmisControoler = blackSmis;
		material.itemMaterialWindow = materialItem.gameObject;
		material.unitDetealWindow = deteal.gameObject;
		material.arrartWindow = arrat;
		blackSmis.materialWindowControoler = material;
		blackSmis.materialItemWindow = materialItem.gameObject;

		// selling and the collection
		ItemWindowControoler itemWindow = Comp<ItemWindowControoler>("itemWindow", null, false);
		itemWindow.gridObj = Obj("sellGrid", itemWindow.gameObject);
		itemWindow.gridObj.AddComponent<UIGrid>().cellHeight = 0.4415f;
		itemWindow.startPlate = Obj("StartItemPlate", itemWindow.gridObj);
		itemWindow.startPlate.transform.position = new Vector3(0, 1.0f, 0);
		// Selling reuses the ItemPlate prefab made for the material item window.
		itemWindow.generatePlate = materialItem.generatePlate;
		itemWindow.materialWindow = material.gameObject;
		itemWindow.soundControoler = sound;
		itemWindow.haveNumLabel = Label("haveNumLabel", itemWindow.gameObject);
		ShopControoler shop = main.AddComponent<ShopControoler>();
		shop.itemWindow = itemWindow;
		shop.materialWindow = material;
		shop.unitDetealWindow = deteal;
		shop.soundControoler = sound;

		// The collection window reports only through a single label.
		ItemColectionWindowControoler colection = Comp<ItemColectionWindowControoler>("itemColectionWindow", null, false);
		colection.listLabel = Label("colectionText", colection.gameObject);

		// the stock
		StockCkecker stock = Comp<StockCkecker>("stockCheker");
		stock.stockWindow = Obj("stockWindow", stock.gameObject, false);
		stock.torejyarBox = new GameObject[4];
		// Four box sprites, stockBox0 to stockBox3, all inside the hidden stock window.
		for(int i = 0; i < stock.torejyarBox.Length; i++){
			stock.torejyarBox[i] = TorejyarBoxSpriteObj("stockBox" + i, stock.stockWindow, true);
		}
		stock.getGoldLAbel = Label("getGoldLAbel", stock.stockWindow);
		stock.timeLabel = Label("timeLabel", stock.stockWindow);
		stock.bar = Comp<UIProgressBar>("bar", stock.stockWindow);
		stock.GetItemsButton = Button("GetItemsButton", stock.stockWindow, Text("回収", "Collect"));
		stock.TorejyarBocColor = Colors(2);
		stock.buttonColor = Colors(2);
		stock.tyutorealWindow = tyutoreal.gameObject;
		stock.bloackSmisControoler = blackSmis;
		stock.maxBuge = Obj("maxBuge", null, false);
		// ADController is another component on the main object.
		stock.adControoler = main.AddComponent<ADController>();
		stock.soundControoler = sound;
		// Plain plates, inactive and without a parent, not moved under the prefab holder.
		stock.itemPlate = ItemPlateObj("itemPlate", null, false).gameObject;
		stock.skillPlate = SkillPlateObj("skillPlate", null, false).gameObject;
		stock.materialPlate = MaterialPlateObj("materialPlate", null, false).gameObject;
		stock.SPItemPlate = Obj("SPItemPlate", null, false);
		Label("SPItemLabel", stock.SPItemPlate).text = Text("SPダンジョンチケット", "SP dungeon ticket");

		// dungeons and the social window
		DansionSelectController dansion = Comp<DansionSelectController>("dansionWindow", null, false);
		dansion.gridObj = Obj("dansionGrid", dansion.gameObject);
		dansion.gridObj.AddComponent<UIGrid>().cellHeight = 0.5f;
		// The dungeon plate is a button with empty text; the selector script is added before it is
		// parked as a prefab.
		dansion.generatePlate = Button("DansionPlate", null, "");
		dansion.generatePlate.AddComponent<DansionSelectPlate>();
		Prefab(dansion.generatePlate);
		dansion.soundControoler = sound;
		// The extra dungeon list is a hidden child of main, holding the arena, mine and ultimate
		// buttons with language-dependent labels.
		GameObject exDungeonList = Obj("exDungeonList", main, false);
		Button("OpenAreanaButton", exDungeonList, Text("闘技場", "Arena"));
		Button("OpenMaterialDungeonButton", exDungeonList, Text("採掘場", "Mine"));
		Button("OpenAltimateDungenWindow", exDungeonList, Text("アルティメット", "Ultimate"));

		SocialController social = Comp<SocialController>("socialWindow", null, false);
		social.text = Label("socialText", social.gameObject);
		social.rankingWindow = Obj("rankingWindow", null, false);
		social.soundControoler = sound;

		// The castle object and its leader board are created active, unlike most windows here.
		CassleControoler cassle = Comp<CassleControoler>("cassle");
		cassle.rankingWindow = Obj("cassleRankingWindow", null, false);
		cassle.rankingMedalLabel = Label("rankingMedalLabel", cassle.rankingWindow);
		cassle.leaderBoradControoler = leaderBoard;
		cassle.soundControoler = sound;

		// the menu itself
		MainControoler mc = main.AddComponent<MainControoler>();
		mc.socialWindow = social.gameObject;
		mc.socialController = social;
		mc.unitDetealWindow = deteal.gameObject;
		mc.unitDetealWindowControoler = deteal;
		mc.bestScoreLavel = Label("bestScoreLavel", null);
		mc.stockCheker = stock;
		mc.soundControoler = sound;
		mc.playerObj = Obj("playerObj");
		// The player figure is active, but its position tween starts disabled.
		mc.playerObj.AddComponent<TweenPosition>().enabled = false;
		mc.WarpObj = Obj("WarpObj", null, false);
		mc.blackSmisObj = Obj("blackSmisObj", null, false);
		// Three hidden objects, miko0 to miko2.
		mc.mikoObj = new GameObject[]{Obj("miko0", null, false), Obj("miko1", null, false), Obj("miko2", null, false)};
		mc.arrartWindow = arrat.gameObject;
		mc.dansionControoler = dansion;
		mc.yesNoWindow = yesNo.gameObject;
		mc.itemCollectionControoler = colection;
		mc.optionWindow = Obj("optionWindow", null, false);
		mc.helpWindow = help.gameObject;
		mc.itemWindow = itemWindow.gameObject;
		mc.tyutorealWindow = tyutoreal.gameObject;
		mc.exDungeonList = exDungeonList;
		mc.materialWindow = material.gameObject;
		mc.materialItemWindow = materialItem.gameObject;
		mc.blackSmisWindow = blackSmisWindow;
		mc.powerUpWindow = powerUp.gameObject;
		// Closes the loop: the tutorial gets the controller that holds it.
		tyutoreal.mainControoler = mc;
	}
}
