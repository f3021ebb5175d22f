/*
 * One confirm dialog serves several actions, picked by a type code. ShowWindow stores the code and
 * values and writes the prompt; YesButton and NoButton later switch on the stored code, so
 * ShowWindow must run first. Both buttons close the dialog and clear the window flags before
 * acting. Yes on the floor, arena, mine and ultimate dungeon prompts loads the Game scene, Yes on
 * level up spends gold, and the power-up prompts hand over to PowerUpWindow.
 */
using UnityEngine;

public class YesNoWindowControoler : MonoBehaviour {

	public UILabel text;
	public SoundController soundControoler;
	public GameObject arrartWindow;
	public UnitDetealWindow unitDetealWindow;
	public GameObject powerUpWindow;
	
	private int type;
	private int value1;
	private int value2;
	
	/// <summary>
	/// Indexed by type - 9, so codes 9 to 12 pick entries 0 to 3.
	/// </summary>
	private string[] powerUpNameJp = {"潜在能力の覚醒","力の覚醒","体力の覚醒","魔力の覚醒"};
	private string[] powerUpNameEn = {"Potential Awakens","Force Awakens","Vitality Awakens","Magic Power Awakens"};

	public void ShowWindow(int _type, int _value1, int _value2){
		type = _type;
		value1 = _value1;
		value2 = _value2;
		switch(type){
		case 0:
			if(GlobalParam.langage == 0){
				// value1 is shown one higher: value1 4 asks about floor 5, and Yes then starts
				// mission 4.
				text.text = "フロア[ffcc00]" + (value1 + 1) + "[-]へ進みますか？\n(いいえで地上へ戻ります)";
			}else{
				text.text = "Go on to floor [ffcc00]" + (value1 + 1) + "[-]?\n(No returns to the surface.)";
			}
			break;
		case 2:
			// The cost is column 1 of the current level's row: level 3 costs 400 G, and level 12
			// is clamped to row 10 and costs 13000 G.
			int cost = UnitData.UnitDatas[UnitData.Row(PlayerPrefs.GetInt("unitLevel0")),1];
			if(GlobalParam.langage == 0){
				text.text = "[ffcc00]" + cost.ToString("N0") + "G[-]でレベルを上げますか？";
			}else{
				text.text = "Level up for [ffcc00]" + cost.ToString("N0") + "G[-]?";
			}
			break;
		case 3:
			if(GlobalParam.langage == 0){
				text.text = "闘技場へ挑戦しますか？";
			}else{
				text.text = "Enter the arena?";
			}
			break;
		case 7:
			if(GlobalParam.langage == 0){
				text.text = "採掘場へ行きますか？";
			}else{
				text.text = "Enter the mine?";
			}
			break;
		case 8:
			if(GlobalParam.langage == 0){
				text.text = "アルティメットダンジョンへ挑戦しますか？";
			}else{
				text.text = "Enter the Ultimate Dungeon?";
			}
			break;
		case 9:
		case 10:
		case 11:
		case 12:
			if(GlobalParam.langage == 0){
				text.text = "覚醒スター[ffcc00]x" + value1 + "[-]を使って\n" + powerUpNameJp[type - 9] + "を行いますか？";
			}else{
				text.text = "Use [ffcc00]x" + value1 + "[-] power stars for\n" + powerUpNameEn[type - 9] + "?";
			}
			break;
		}
	}

	public void YesButton(){
		soundControoler.SoundPlay(0);
		CloseYesNo();
		switch(type){
		case 0:
			GlobalParam.StartMissionID = value1;
			GlobalParam.missionID = value1;
			Application.LoadLevel("Game");
			break;
		case 2:
			int level = PlayerPrefs.GetInt("unitLevel0");
			int cost = UnitData.UnitDatas[UnitData.Row(level),1];
			// With too little gold, alert text 4 is shown. Otherwise the new gold total is saved
			// as a string under HaveGold and the level rises by one with no upper limit, since Row
			// clamps the cost lookup.
			if(GlobalParam.haveGold < cost){
				arrartWindow.SetActive(true);
				arrartWindow.GetComponent<ArratWindow>().ShowText(4);
			}else{
				GlobalParam.haveGold -= cost;
				PlayerPrefs.SetString("HaveGold",GlobalParam.haveGold.ToString());
				PlayerPrefs.SetInt("unitLevel0",level + 1);
				unitDetealWindow.ShowStatsu();
				soundControoler.SoundPlay(5);
			}
			break;
		case 3:
			GlobalParam.areanaFlg = true;
			Application.LoadLevel("Game");
			break;
		case 7:
			GlobalParam.materialDansionFlg = true;
			Application.LoadLevel("Game");
			break;
		case 8:
			GlobalParam.altimateDansionFlg = true;
			Application.LoadLevel("Game");
			break;
		case 9:
		case 10:
		case 11:
		case 12:
			// With zero stars nothing opens. The flag cleared by CloseYesNo is set again because
			// the power-up window takes over.
			if(value1 > 0){
				GlobalParam.MainWindowOpenFlg = true;
				powerUpWindow.SetActive(true);
				powerUpWindow.GetComponent<PowerUpWindow>().DoPoweUp(type - 9);
			}
			break;
		}
	}

	public void NoButton(){
		soundControoler.SoundPlay(3);
		CloseYesNo();
		switch(type){
		case 0:
			Application.LoadLevel("Result");
			break;
		case 9:
		case 10:
		case 11:
		case 12:
			if(value1 > 0){
				GlobalParam.MainWindowOpenFlg = true;
				powerUpWindow.SetActive(true);
				powerUpWindow.GetComponent<PowerUpWindow>().InstancePlate();
			}
			break;
		}
	}

	//ウィンドウを閉じてフラグを戻す
	private void CloseYesNo(){
		this.gameObject.SetActive(false);
		GlobalParam.MainWindowOpenFlg = false;
		GlobalParam.WindowOpenFlg = false;
	}
}
