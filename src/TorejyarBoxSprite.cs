using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A chest in the result grid or the stock window. Opening it rolls and saves its content; a tap
/// on an opened chest shows the content's plate.
/// </summary>
public class TorejyarBoxSprite : MonoBehaviour {

	public int dropRearity;
	public int areaNum;
	public int StartMissionID;
	public ResultControoler resultControoler;
	public StockCkecker stockChecker;
	public SoundController soundControoler;
	public UILabel itemNameLabel;

	private bool openFlg;
	private int getType = -1; //0 item, 1 magic, 2 material, 3 SP ticket
	private int getIndex;

	public void InstanceTrejyrBox(bool a, bool b){
		GetComponent<UISprite>().spriteName = "TorejyarBox-" + dropRearity + "-op";
		soundControoler.SoundPlay(5);
		openFlg = true;
		if(GlobalParam.materialDansionFlg){
			GetMaterial();
			return;
		}
		int rand = Random.Range(0, 100);
		if(rand < 50){
			GetItem();
		}else if(rand < 80){
			GetMagic();
		}else if(rand < 85){
			getType = 3;
			PlayerPrefs.SetInt("EXDungeonCiket", PlayerPrefs.GetInt("EXDungeonCiket") + 1);
			if(GlobalParam.langage == 0){
				itemNameLabel.text = "SPダンジョンチケット";
			}else{
				itemNameLabel.text = "SP dungeon ticket";
			}
		}else if(PlayerPrefs.HasKey("BlackSmisOpen")){
			GetMaterial();
		}else{
			GetItem();
		}
	}

	void GetItem(){
		// Any item up to the chest's rarity, higher ones from deeper areas.
		List<int> idList = new List<int>();
		for(int id = 0; id < ItemData.ItemDatas.GetLength(0); id++){
			if(ItemData.ItemDatas[id,0] <= dropRearity + areaNum){
				idList.Add(id);
			}
		}
		int itemID = idList[Random.Range(0, idList.Count)];
		getType = 0;
		getIndex = GetState.AddItemData(itemID);
		GlobalParam.itemHaveNum++;
		GlobalParam.ItemOverFlg = GlobalParam.itemHaveNum >= GlobalParam.maxHaveItemNumShow;
		if(GlobalParam.langage == 0){
			itemNameLabel.text = ItemData.ItemNameJp[itemID];
		}else{
			itemNameLabel.text = ItemData.ItemNameEn[itemID];
		}
	}

	void GetMagic(){
		int skillID = Random.Range(0, SkillData.SkillNameJp.Length);
		getType = 1;
		getIndex = GetState.AddSkillData(skillID);
		GlobalParam.skillHaveNum++;
		GlobalParam.SkillOverFlg = GlobalParam.skillHaveNum >= GlobalParam.maxHaveSkillNumShow;
		if(GlobalParam.langage == 0){
			itemNameLabel.text = SkillData.SkillNameJp[skillID];
		}else{
			itemNameLabel.text = SkillData.SkillNameEn[skillID];
		}
	}

	void GetMaterial(){
		int materialID = Random.Range(0, ItemData.MaterialNameJp.Length);
		getType = 2;
		getIndex = GetState.AddMaterialData(materialID, dropRearity);
		GlobalParam.materialHaveNum++;
		GlobalParam.MaterialOverFlg = GlobalParam.materialHaveNum >= GlobalParam.maxHaveMaterialNumShow;
		if(GlobalParam.langage == 0){
			itemNameLabel.text = ItemData.MaterialNameJp[materialID];
		}else{
			itemNameLabel.text = ItemData.MaterialNameEn[materialID];
		}
	}

	//開いた宝箱をタップ
	public void ShowDetail(){
		if(!openFlg || GlobalParam.WindowOpenFlg){
			return;
		}
		soundControoler.SoundPlay(0);
		if(resultControoler != null){
			switch(getType){
			case 0: resultControoler.ShowItemPlate(getIndex); break;
			case 1: resultControoler.ShowSkillPlate(getIndex); break;
			case 2: resultControoler.ShowMaterialPlate(getIndex); break;
			case 3: resultControoler.ShowSPItemPlate(); break;
			}
		}else{
			switch(getType){
			case 0: stockChecker.ShowItemPlate(getIndex); break;
			case 1: stockChecker.ShowSkillPlate(getIndex); break;
			case 2: stockChecker.ShowMateriallate(getIndex); break;
			case 3: stockChecker.ShowSpItemPlate(); break;
			}
		}
	}

	void DellItemObj(){
		itemNameLabel.text = "";
		openFlg = false;
		getType = -1;
		GetComponent<UISprite>().spriteName = "TorejyarBox-" + dropRearity;
	}
}
