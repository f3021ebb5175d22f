/*
 * Runs the main menu scene. On Awake it loads or creates the saved player data, checks held item,
 * skill and material counts against their display caps, and unlocks the warp gate, altar and
 * shrine objects once the saved cleared-dungeon count passes each threshold. It then resets the
 * per-run globals. The public button handlers open and close menu windows, and most of them use
 * GlobalParam.MainWindowOpenFlg as a lock so a second main window cannot open.
 * GlobalParam.WindowOpenFlg blocks several open and close handlers while a popup such as a
 * tutorial or alert is up. Unlock and tutorial progress is kept in PlayerPrefs keys, so it
 * persists between sessions.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainControoler : MonoBehaviour {
	
	public GameObject socialWindow;
	public GameObject unitDetealWindow;
	public UnitDetealWindow unitDetealWindowControoler;
	public UILabel bestScoreLavel;
	public StockCkecker stockCheker;
	public SoundController soundControoler;
	public GameObject playerObj;
	public GameObject WarpObj;
	public GameObject blackSmisObj;
	public GameObject[] mikoObj;
	
	public	UILabel	advaiceLabel;
	public	GameObject	dansionChangeButton;
	
	public	GameObject	tyutorealHand;
	public	GameObject	arrartWindow;
	public	GameObject[]	tyutorealHand2;

	public	SocialController	socialController;
	public	DansionSelectController	dansionControoler;
	public	GameObject	yesNoWindow;
	
	public ItemColectionWindowControoler itemCollectionControoler;
	public GameObject	optionWindow;
	public GameObject	helpWindow;
	
	/// <summary>
	/// Set by OpenSellItemWindow so CloseItemWindow knows the item window was opened for selling
	/// and must release MainWindowOpenFlg; otherwise CloseItemWindow takes the WindowOpenCount
	/// path.
	/// </summary>
	bool	sellWindowFlg;
	public	GameObject	itemWindow;
	public	GameObject	tyutorealWindow;
	public	GameObject	exDungeonList;
	public	GameObject	materialWindow;
	public	GameObject	materialItemWindow;
	public	GameObject	blackSmisWindow;
	public	GameObject	powerUpWindow;
	
	void Awake () {
		
		Application.targetFrameRate = 60;
		// Any system language other than Japanese selects langage 1; label code such as DoItemSort
		// treats 0 as Japanese and anything else as English.
		if(Application.systemLanguage.ToString()!= "Japanese"){
			GlobalParam.langage = 1;
		}
		
		// First launch: with no "FarstData" key the save data is created, the key is set and the
		// Opening scene is requested. The rest of Awake still runs after the call.
		if(!PlayerPrefs.HasKey("FarstData")){
			GetState.GameDataInstance();
			PlayerPrefs.SetInt("FarstData",1);
			Application.LoadLevel("Opening");
		}else{
			GetState.GetPlayerStatsu(); //プレイヤーステータス設定
		}
		
		GetState.GetItemData(-1); //アイテムデータを設定
		GetState.GetSkillData(0);	//スキルデータ作成
		GetState.GetMaterialData();	//素材データを作成
		
		// The held counts are cached globally. Each Over flag is set once a count reaches its show
		// limit, and while any of them is set the arena, material and ultimate dungeon buttons
		// refuse entry with alert 0.
		GlobalParam.itemHaveNum = GetState.haveItemDataList.Count;
		GlobalParam.skillHaveNum = GetState.HaveSkillDataList.Count;
		GlobalParam.materialHaveNum = GetState.HaveMaterialDataList.Count;
		
		if(GetState.haveItemDataList.Count >= GlobalParam.maxHaveItemNumShow){
			GlobalParam.ItemOverFlg = true;
		}
		 
		if(GetState.HaveSkillDataList.Count >= GlobalParam.maxHaveSkillNumShow){
			GlobalParam.SkillOverFlg = true;
		}
		
		if(GetState.HaveMaterialDataList.Count >= GlobalParam.maxHaveMaterialNumShow){
			GlobalParam.MaterialOverFlg = true;
		}

		unitDetealWindowControoler.ShowStatsu();
		bestScoreLavel.text =PlayerPrefs.GetInt("BestScore").ToString();
		
		
		// While tutorial 0 is unseen, the player tween plays and MainWindowOpenFlg is held so menu
		// buttons do nothing until the tutorial opens 3.5 s later. Otherwise the social window
		// appears once, when at least 11 dungeons are cleared and "sosialWindow" is unset; in
		// every other case the stock badge is checked instead.
		if(PlayerPrefs.GetInt ("TrainingTyutorealFlg0") == 0){
			playerObj.GetComponent<TweenPosition>().enabled =true;
			GlobalParam.MainWindowOpenFlg = true;
			Invoke("StartTyutoreal",3.5f);
			
		}else{
			if(!PlayerPrefs.HasKey("sosialWindow") && PlayerPrefs.GetInt("ClearDansion") >= 11){
				socialWindow.SetActive(true);
				socialWindow.SendMessage("InstanceWindow");
				PlayerPrefs.SetInt("sosialWindow",1);
			}else{
				stockCheker.CheckShowBage();
			}
		}
		
		// The default move speed is written only when the key is missing, so a speed the player
		// has already stored is kept.
		if(!PlayerPrefs.HasKey("MoveSpeed")){
			PlayerPrefs.SetFloat("MoveSpeed",0.2f);
		}
		
		//ワープゲートオープン
		if(PlayerPrefs.HasKey("WarpGateOpen")){
			WarpObj.SetActive (true);
		}else if(PlayerPrefs.GetInt("ClearDansion") >= 29 && !PlayerPrefs.HasKey("WarpGateOpen")){
			WarpObj.SetActive (true);
			PlayerPrefs.SetInt ("WarpGateOpen",1);
			PlayerPrefs.SetInt ("EXDungeonCiket",PlayerPrefs.GetInt("EXDungeonCiket")+1);
			Invoke("ShowSPDungeonWindow",0.5f);
		}
		 
		//霊の祭壇オープン
		if(PlayerPrefs.HasKey("BlackSmisOpen")){
			blackSmisObj.SetActive(true);
		}else if(PlayerPrefs.GetInt("ClearDansion") >= 59 && !PlayerPrefs.HasKey("BlackSmisOpen")){
			blackSmisObj.SetActive (true);
			PlayerPrefs.SetInt ("BlackSmisOpen",1);
			Invoke("ShowBackSmisOpenWindow",0.5f);
		}
		
		// The three shrine objects are shown both on the unlocking visit and on every later one,
		// so mikoObj needs at least three elements.
		if(!PlayerPrefs.HasKey("OpenAltimataDungeon")){
			if(PlayerPrefs.GetInt("ClearDansion") >= 120){
				PlayerPrefs.SetInt("OpenAltimataDungeon",1);
				Invoke("ShowAltimateDungeonOpenWindow",0.5f);
				
				mikoObj[0].SetActive(true);
				mikoObj[1].SetActive(true);
				mikoObj[2].SetActive(true);
			}
		}else{
			mikoObj[0].SetActive(true);
			mikoObj[1].SetActive(true);
			mikoObj[2].SetActive(true);
		}
		
		// Every dungeon-mode flag, the last run's gains and the player's HP are cleared on return
		// to the menu, so the next dungeon entered does not inherit the mode, gold or HP of the last one.
		GlobalParam.materialDansionFlg = false;
		GlobalParam.areanaFlg = false;
		GlobalParam.altimateDansionFlg = false;
		GlobalParam.getGold = 0;
		GlobalParam.getTorejyarBox1 = 0;
		GlobalParam.getTorejyarBox2 = 0;
		GlobalParam.getTorejyarBox3 = 0;
		GlobalParam.torejyarLevel = 0;
		GlobalParam.PlayerHP = 0;
		
	}
	
	/// <summary>
	/// Invoked by name from Awake, so the method names must match the Invoke strings; each one
	/// activates the alert window before asking it for a text index.
	/// </summary>
	void ShowSPDungeonWindow(){
		arrartWindow.SetActive(true);
		arrartWindow.GetComponent<ArratWindow>().ShowText(6);
	}
	
	void ShowBackSmisOpenWindow(){
		arrartWindow.SetActive(true);
		arrartWindow.GetComponent<ArratWindow>().ShowText(12);
	}
	
	void ShowAltimateDungeonOpenWindow(){
		arrartWindow.SetActive(true);
		arrartWindow.GetComponent<ArratWindow>().ShowText(17);
	}
	
	//初回チュートリアル開始
	void StartTyutoreal(){
		// Runs 3.5 s after Awake and sets MainWindowOpenFlg again, keeping other main windows
		// locked while the tutorial shows.
		tyutorealWindow.SetActive(true);
		tyutorealWindow.GetComponent<TyutorealWindow>().ShowTyutoreal(0);
		GlobalParam.MainWindowOpenFlg = true;
	}

	//////////////////////////////////////////////////////////////////////
	//メインメニュー画面各種ボタン系
	//////////////////////////////////////////////////////////////////////
	public	void	OpenTeamWindow(){//チーム編成
		// Opens only when no main window holds the lock, then takes the lock itself; the matching
		// close handler must release it.
		if(!GlobalParam.MainWindowOpenFlg){
			unitDetealWindow.gameObject.SetActive(true);
			unitDetealWindowControoler.InstanceDetealPlate(0,0,0);
			GlobalParam.MainWindowOpenFlg = true;
			soundControoler.SoundPlay(0);
		}
		
	}
	
	public void	OpenRankingWindow(){ //ランキング
		if(!GlobalParam.MainWindowOpenFlg){
			GlobalParam.MainWindowOpenFlg = true;
			socialController.ShowRankingWindow();
			soundControoler.SoundPlay(0);
		}
	}
	/// <summary>
	/// Releases the lock unconditionally, without checking WindowOpenFlg.
	/// </summary>
	public void CloseRankingWindow(){
		GlobalParam.MainWindowOpenFlg = false;
		socialController.CloseRankingWindow();
		soundControoler.SoundPlay(3);
	}
	
	
	public void	OpenDansionWindow(){ //ダンジョン
		// Also allowed while the EX dungeon list is showing, even though OpenWarpButton holds the
		// lock then: the view switches from the EX list to the normal list and the lock stays
		// held.
		if(!GlobalParam.MainWindowOpenFlg || exDungeonList.activeSelf){
			GlobalParam.MainWindowOpenFlg = true;
			dansionControoler.gameObject.SetActive(true);
			dansionControoler.generateUnitPlate();
			soundControoler.SoundPlay(0);
			exDungeonList.SetActive(false);
		}
	}
	
	public	void	CloseDansionWindow(){//ダンジョンクローズ
		// Closing is refused while a popup holds WindowOpenFlg, so a tutorial or alert cannot be
		// left floating over a closed list.
		if(!GlobalParam.WindowOpenFlg){
			dansionControoler.gameObject.SetActive(false);
			GlobalParam.MainWindowOpenFlg = false;	
			soundControoler.SoundPlay(3);
		}
	}
	
	public	void	OpenDansionChangeWindow(){//ダンジョン変更
		
		if(!GlobalParam.MainWindowOpenFlg){
			GlobalParam.MainWindowOpenFlg = true;

			yesNoWindow.SetActive(true);
			yesNoWindow.GetComponent<YesNoWindowControoler>().ShowWindow(9,0,0);
			
			soundControoler.SoundPlay(0);
		}
	}
	
	public	void	OpenColectionWindow(){ //アイテム図鑑
		// Neither checks nor sets MainWindowOpenFlg, and CloseColectionWindow does not release it.
		itemCollectionControoler.gameObject.SetActive(true);
		itemCollectionControoler.CallShopItemWindow(0);
	}
	
	public	void	CloseColectionWindow(){ //アイテム図鑑
		if(!GlobalParam.WindowOpenFlg){
			itemCollectionControoler.gameObject.SetActive(false);
			soundControoler.SoundPlay(3);
		}
	}
	
	public void	OpenOptionWindow(){ //オプション
		if(!GlobalParam.MainWindowOpenFlg){
			optionWindow.SetActive(true);
			GlobalParam.MainWindowOpenFlg = true;
			soundControoler.SoundPlay(0);
		}
	}
	
	public void CloseOptionWindow(){
		optionWindow.SetActive(false);
		GlobalParam.MainWindowOpenFlg = false;
		soundControoler.SoundPlay(3);
	}
	
	public	void	OpenHelpWindow(){ //ヘルプ
		if(!GlobalParam.MainWindowOpenFlg){
			helpWindow.SetActive(true);
			GlobalParam.MainWindowOpenFlg = true;
			soundControoler.SoundPlay(0);
		}
	}

	public void OpenSellItemWindow(){ //アイテム売却
		if(!GlobalParam.MainWindowOpenFlg){
			GlobalParam.MainWindowOpenFlg = true;
			sellWindowFlg = true;
			itemWindow.SetActive(true);
			itemWindow.GetComponent<ItemWindowControoler>().CallShopItemWindow(0,true,2,false);
			soundControoler.SoundPlay(0);
		}
	}
	
	public void CloseItemWindow(){
		// Two close paths: a sell window releases the main lock, while any other use closes only
		// when exactly one window is counted open and then decrements the count to 0. The close
		// sound plays in every case, even when nothing closes.
		if(sellWindowFlg){
			if(!GlobalParam.WindowOpenFlg){
				itemWindow.SendMessage("DellListPlate");
				itemWindow.SetActive(false);
				sellWindowFlg = false;
				GlobalParam.MainWindowOpenFlg = false;
			}
		}else if(GlobalParam.WindowOpenCount == 1){
			itemWindow.SendMessage("DellListPlate");
			itemWindow.SetActive(false);
			GlobalParam.WindowOpenCount--;
		}
		soundControoler.SoundPlay(3);
	}
	
	
	public	void	LevelUPButton(){//レベルアップ

		if(!GlobalParam.MainWindowOpenFlg){
			soundControoler.SoundPlay(0);
			// The level cap is 50 plus 5 per PowerUpLevel0. With PowerUpLevel0 = 2 the cap is 60:
			// level 59 opens confirmation 2 and takes the main lock, while level 60 shows alert 3
			// and sets WindowOpenFlg instead.
			int powerUpLevel = 50 + PlayerPrefs.GetInt("PowerUpLevel0")*5;
			if(PlayerPrefs.GetInt("unitLevel0") < powerUpLevel){
				yesNoWindow.SetActive(true);
				yesNoWindow.GetComponent<YesNoWindowControoler>().ShowWindow(2,0,0);
				GlobalParam.MainWindowOpenFlg = true;
			}else{
				arrartWindow.SetActive(true);
				arrartWindow.GetComponent<ArratWindow>().ShowText(3);
				GlobalParam.WindowOpenFlg = true;
			}
		}
	}
	
	public void OpenWarpButton(){	
		// Also reachable from the dungeon list, which it hides while keeping the lock.
		// WindowOpenFlg is cleared first and is set again only when tutorial 4 is shown.
		if(!GlobalParam.MainWindowOpenFlg || dansionControoler.gameObject.activeSelf){
			if(PlayerPrefs.HasKey("WarpGateOpen")){
				
				GlobalParam.MainWindowOpenFlg = true;
				GlobalParam.WindowOpenFlg = false;
				exDungeonList.SetActive(true);
				dansionControoler.gameObject.SetActive(false);
				soundControoler.SoundPlay(0);
				
				if(PlayerPrefs.GetInt("TrainingTyutorealFlg4") == 0){
					tyutorealWindow.SetActive(true);
					tyutorealWindow.GetComponent<TyutorealWindow>().ShowTyutoreal(4);
					GlobalParam.WindowOpenFlg = true;
				}
			}else{
				// With the gate still locked, alert 5 shows and the main lock is not taken.
				arrartWindow.SetActive(true);
				arrartWindow.GetComponent<ArratWindow>().ShowText(5);
			}
		}
	}
	
	public	void	CloseWarpButton(){
		if(!GlobalParam.WindowOpenFlg){
			GlobalParam.MainWindowOpenFlg = false;
			exDungeonList.SetActive(false);
			soundControoler.SoundPlay(3);
		}
	}
	
	//闘技場
	public	void	OpenAreanaButton(){
		// Only WindowOpenFlg is checked, so this works from the EX list while MainWindowOpenFlg is
		// held. The first visit shows tutorial 5 instead of confirmation 3, and both branches hide
		// the EX list.
		if(!GlobalParam.WindowOpenFlg){
			if(GlobalParam.ItemOverFlg || GlobalParam.SkillOverFlg || GlobalParam.MaterialOverFlg){
				GlobalParam.WindowOpenFlg = true;
				arrartWindow.SetActive(true);
				arrartWindow.GetComponent<ArratWindow>().ShowText(0);
			}else{
				soundControoler.SoundPlay(0);
				if(PlayerPrefs.GetInt("TrainingTyutorealFlg5") == 0){
					tyutorealWindow.SetActive(true);
					tyutorealWindow.GetComponent<TyutorealWindow>().ShowTyutoreal(5);
					GlobalParam.WindowOpenFlg = true;
					exDungeonList.SetActive(false);
				}else{
					yesNoWindow.SetActive(true);
					exDungeonList.SetActive(false);
					yesNoWindow.GetComponent<YesNoWindowControoler>().ShowWindow(3,0,0);	
				}
		
			}
		}
	}
	
	//素材ダンジョン
	public void OpenMaterialDungeonButton(){
		if(!GlobalParam.WindowOpenFlg){
			if(GlobalParam.ItemOverFlg || GlobalParam.SkillOverFlg || GlobalParam.MaterialOverFlg){
				GlobalParam.WindowOpenFlg = true;
				arrartWindow.SetActive(true);
				arrartWindow.GetComponent<ArratWindow>().ShowText(0);
			}else if(PlayerPrefs.HasKey("BlackSmisOpen")){
				soundControoler.SoundPlay(0);
				if(PlayerPrefs.GetInt("TrainingTyutorealFlg7") == 0){
					tyutorealWindow.SetActive(true);
					tyutorealWindow.GetComponent<TyutorealWindow>().ShowTyutoreal(7);
					GlobalParam.WindowOpenFlg = true;
					exDungeonList.SetActive(false);
				}else{
					yesNoWindow.SetActive(true);
					exDungeonList.SetActive(false);	
					yesNoWindow.GetComponent<YesNoWindowControoler>().ShowWindow(7,0,0);	
				}
			}else{
				arrartWindow.SetActive(true);
				arrartWindow.GetComponent<ArratWindow>().ShowText(15);
				GlobalParam.WindowOpenFlg = true;
			}
		}
	}
	
	//ブラックスミスの錬金ウンドウ
	public	void	OpenBlackSmisWindow(){
		if(!GlobalParam.MainWindowOpenFlg){
			soundControoler.SoundPlay(0);
			// The lock is taken before the unlock check, so it is held in every branch, including
			// the alert 14 branch.
			GlobalParam.MainWindowOpenFlg = true;
			
			if(PlayerPrefs.HasKey("BlackSmisOpen")){
				// Here the tutorial counts as seen once the key exists, whatever its value, unlike
				// the == 0 checks used for the other tutorials.
				if(!PlayerPrefs.HasKey("TrainingTyutorealFlg6")){
					tyutorealWindow.SetActive(true);
					tyutorealWindow.GetComponent<TyutorealWindow>().ShowTyutoreal(6);
					GlobalParam.WindowOpenFlg = true;
				}else{
					blackSmisWindow.SetActive(true);
				}
			}else{
				arrartWindow.SetActive(true);
				arrartWindow.GetComponent<ArratWindow>().ShowText(14);
			}
		}
	}
	
	public	void	CloseBlackSmisWindow(){
		soundControoler.SoundPlay(3);
		GlobalParam.MainWindowOpenFlg = false;
		blackSmisWindow.SetActive(false);
	}
	
	public	void	OpenMageMaterialWindow(){
		// Swaps the altar window for the material item list in plate mode 5; the main lock stays
		// held.
		blackSmisWindow.SetActive(false);
		materialItemWindow.gameObject.SetActive(true);
		materialItemWindow.GetComponent<MaterialItemWindowControoler>().CallItemWindow(false,-1,0,0);
		soundControoler.SoundPlay(0);
	}
	
	public	void	CloseMageMaterialWindow(){
		soundControoler.SoundPlay(3);
		// Hides the material window and reactivates the item list, returning the player to it
		// rather than to the menu.
		materialWindow.SetActive(false);
		materialItemWindow.gameObject.SetActive(true);
	}
	
	//リセットウィンドウ表示
	public	void	OpenBlackSmisResetWindow(){
		soundControoler.SoundPlay(0);
		// Same swap as OpenMageMaterialWindow, but the list opens in plate mode 6.
		blackSmisWindow.SetActive(false);
		materialItemWindow.gameObject.SetActive(true);
		materialItemWindow.GetComponent<MaterialItemWindowControoler>().CallItemResetWindow(false,-1,0,0);
	}
	
	public	void	CloseBlackSmisResetWindow(){
		soundControoler.SoundPlay(3);
		materialItemWindow.SetActive(false);
		// Releases the main lock taken by OpenBlackSmisWindow.
		GlobalParam.MainWindowOpenFlg = false;
	}
	
	//彷徨いの厄災ダンジョン
	public	void	OpenAltimateDungenWindow(){
		if(!GlobalParam.WindowOpenFlg){
			if(GlobalParam.ItemOverFlg || GlobalParam.SkillOverFlg || GlobalParam.MaterialOverFlg){
				GlobalParam.WindowOpenFlg = true;
				arrartWindow.SetActive(true);
				arrartWindow.GetComponent<ArratWindow>().ShowText(0);
			}else if(PlayerPrefs.HasKey("OpenAltimataDungeon")){
				soundControoler.SoundPlay(0);
				if(PlayerPrefs.GetInt("TrainingTyutorealFlg8") == 0){
					tyutorealWindow.SetActive(true);
					tyutorealWindow.GetComponent<TyutorealWindow>().ShowTyutoreal(8);
					GlobalParam.WindowOpenFlg = true;
					exDungeonList.SetActive(false);
				}else{
					yesNoWindow.SetActive(true);
					exDungeonList.SetActive(false);	
					yesNoWindow.GetComponent<YesNoWindowControoler>().ShowWindow(8,0,0);	
				}
			}else{
				arrartWindow.SetActive(true);
				arrartWindow.GetComponent<ArratWindow>().ShowText(16);
				GlobalParam.WindowOpenFlg = true;
			}
		}
	}
	
	//パワーアップ
	public	void	OpenPowerUPWindow(){
		if(!GlobalParam.MainWindowOpenFlg){
			soundControoler.SoundPlay(0);
			GlobalParam.MainWindowOpenFlg = true;
			
			// The power-up window requires the ultimate dungeon unlock; the locked case reuses
			// alert 17, the same text shown when that dungeon unlocks.
			if(PlayerPrefs.HasKey("OpenAltimataDungeon")){
				if(!PlayerPrefs.HasKey("TrainingTyutorealFlg9")){
					tyutorealWindow.SetActive(true);
					tyutorealWindow.GetComponent<TyutorealWindow>().ShowTyutoreal(9);
					GlobalParam.WindowOpenFlg = true;
				}else{
					powerUpWindow.SetActive(true);
					powerUpWindow.GetComponent<PowerUpWindow>().InstancePlate();
				}
			}else{
				arrartWindow.SetActive(true);
				arrartWindow.GetComponent<ArratWindow>().ShowText(17);
			}
		}
	}
	
	public	void	ClosePowerWindow(){
		soundControoler.SoundPlay(3);
		GlobalParam.MainWindowOpenFlg = false;
		powerUpWindow.SetActive(false);
		// The unit stats are redrawn after closing so power-up changes show on the menu.
		unitDetealWindowControoler.ShowStatsu();
	}
	
	
}
