/*
 * Fills the level, HP and gold labels of the main screen and the equipment, level and HP labels of
 * the team window from PlayerPrefs keys and GlobalParam, and closes the window. ShowStatsu calls
 * GetState.GetPlayerStatsu before it reads GlobalParam, while InstanceDetealPlate reads the stored
 * values as they are.
 */
using UnityEngine;

public class UnitDetealWindow : MonoBehaviour {

	//メイン画面のステータス
	public UILabel levelLabel;
	public UILabel hpLabel;
	public UILabel goldLabel;
	//チームウィンドウ
	public UILabel weaponNameLabel;
	public UILabel shieldNameLabel;
	public UILabel unitLevelLabel;
	public UILabel unitHpLabel;
	public SoundController soundControoler;

	public void ShowStatsu(){
		GetState.GetPlayerStatsu();
		levelLabel.text = "Lv." + PlayerPrefs.GetInt("unitLevel0");
		hpLabel.text = "HP " + GlobalParam.PlayerMaxHP;
		goldLabel.text = GlobalParam.haveGold.ToString("N0") + "G";
	}

	public void InstanceDetealPlate(int a, int b, int c){
		weaponNameLabel.text = ItemName(PlayerPrefs.GetInt("UnitItem0_0"));
		shieldNameLabel.text = ItemName(PlayerPrefs.GetInt("UnitItem0_1"));
		unitLevelLabel.text = "Lv." + PlayerPrefs.GetInt("unitLevel0");
		unitHpLabel.text = "HP " + GlobalParam.PlayerMaxHP;
	}

	/// <summary>
	/// A stored slot of -1 shows "-"; otherwise the first element from GetState.ItemIndexData is
	/// the item ID that indexes the name table, which is Japanese when langage is 0 and English
	/// otherwise.
	/// </summary>
	string ItemName(int dataIndex){
		if(dataIndex == -1){
			return "-";
		}
		int itemID = GetState.ItemIndexData(dataIndex)[0];
		if(GlobalParam.langage == 0){
			return ItemData.ItemNameJp[itemID];
		}
		return ItemData.ItemNameEn[itemID];
	}

	public void CloseWindow(){
		soundControoler.SoundPlay(3);
		this.gameObject.SetActive(false);
		GlobalParam.MainWindowOpenFlg = false;
	}
}
