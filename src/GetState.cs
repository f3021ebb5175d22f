using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The save in PlayerPrefs. Items, magics and materials are kept one key each ("ItemData" + index
/// and so on) as comma separated ints; a deleted one loses its key, so indexes are never reused.
/// </summary>
public static class GetState {

	public static List<ItemDataList> haveItemDataList = new List<ItemDataList>();
	public static List<SkillDataList> HaveSkillDataList = new List<SkillDataList>();
	public static List<SkillDataList> HaveMaterialDataList = new List<SkillDataList>();

	const int stockBoxNum = 4;

	//初回データ作成
	public static void GameDataInstance(){
		PlayerPrefs.SetInt("unitLevel0", 1);
		PlayerPrefs.SetInt("UnitItem0_0", AddItemData(0));
		PlayerPrefs.SetInt("UnitItem0_1", -1);
		for(int i = 0; i < stockBoxNum; i++){
			PlayerPrefs.SetInt("StockTorejarRearty" + i, -1);
		}
		PlayerPrefs.SetString("ExpAddTime", System.DateTime.Now.Ticks.ToString());
	}

	//プレイヤーステータス
	public static void GetPlayerStatsu(){
		GlobalParam.haveGold = long.Parse(PlayerPrefs.GetString("HaveGold", "0"));
		int level = PlayerPrefs.GetInt("unitLevel0");
		GlobalParam.PlayerMaxHP = UnitData.UnitDatas[UnitData.Row(level), 0] * (100 + PlayerPrefs.GetInt("PowerUpLevel2") * 5) / 100;
		GlobalParam.PlayerShotBaseID = ItemIndexData(PlayerPrefs.GetInt("UnitItem0_0"))[0];
	}

	//アイテムリスト -1:全て それ以外:その種類 装備中は除く
	public static void GetItemData(int kind){
		haveItemDataList.Clear();
		for(int i = 0; i < PlayerPrefs.GetInt("ItemNum"); i++){
			if(!PlayerPrefs.HasKey("ItemData" + i) || i == PlayerPrefs.GetInt("UnitItem0_0") || i == PlayerPrefs.GetInt("UnitItem0_1")){
				continue;
			}
			int[] data = ItemIndexData(i);
			if(kind == -1 || ItemData.ItemDatas[data[0], 17] == kind){
				haveItemDataList.Add(new ItemDataList(data[0],data[1],data[2],data[3],data[4],data[5],data[6],data[7],data[8],data[9],data[10],data[11],data[12],data[13],i));
			}
		}
	}

	public static void GetSkillData(int n){
		HaveSkillDataList.Clear();
		for(int i = 0; i < PlayerPrefs.GetInt("SkillNum"); i++){
			if(PlayerPrefs.HasKey("SkillData" + i)){
				int[] data = SkillIndexData(i);
				HaveSkillDataList.Add(new SkillDataList(data[0], data[1], data[2], i));
			}
		}
	}

	public static void GetMaterialData(){
		HaveMaterialDataList.Clear();
		for(int i = 0; i < PlayerPrefs.GetInt("MaterialNum"); i++){
			if(PlayerPrefs.HasKey("MaterialData" + i)){
				int[] data = MaterialIndexData(i);
				HaveMaterialDataList.Add(new SkillDataList(data[0], data[2], data[3], i));
			}
		}
	}

	//0:ID 1:レアリティ 2:入手順 3-13:マテリアル(-1は空き)
	public static int[] ItemIndexData(int index){
		return ReadData("ItemData" + index);
	}

	//0:ID 1:レアリティ 2:入手順
	public static int[] SkillIndexData(int index){
		return ReadData("SkillData" + index);
	}

	//0:ID 1:効果値 2:レアリティ 3:入手順 4:売値
	public static int[] MaterialIndexData(int index){
		return ReadData("MaterialData" + index);
	}

	public static int AddItemData(int itemID){
		int[] data = new int[14];
		data[0] = itemID;
		data[1] = ItemData.ItemDatas[itemID, 0];
		data[2] = NextGetTime();
		for(int i = 3; i < data.Length; i++){
			data[i] = -1;
		}
		return AddData("Item", data);
	}

	public static int AddSkillData(int skillID){
		return AddData("Skill", new int[]{skillID, SkillData.SkillRearty[skillID], NextGetTime()});
	}

	public static int AddMaterialData(int materialID, int rearty){
		return AddData("Material", new int[]{materialID, (rearty + 1) * 5, rearty, NextGetTime(), (rearty + 1) * 100});
	}

	public static void SaveItemData(int index, int[] data){
		PlayerPrefs.SetString("ItemData" + index, string.Join(",", data));
	}

	public static void DeleteItemData(int index){
		PlayerPrefs.DeleteKey("ItemData" + index);
	}

	public static void DeleteMaterialData(int index){
		PlayerPrefs.DeleteKey("MaterialData" + index);
	}

	static int AddData(string kind, int[] data){
		int index = PlayerPrefs.GetInt(kind + "Num");
		PlayerPrefs.SetString(kind + "Data" + index, string.Join(",", data));
		PlayerPrefs.SetInt(kind + "Num", index + 1);
		return index;
	}

	static int[] ReadData(string key){
		string[] s = PlayerPrefs.GetString(key).Split(',');
		int[] data = new int[s.Length];
		for(int i = 0; i < s.Length; i++){
			data[i] = int.Parse(s[i]);
		}
		return data;
	}

	static int NextGetTime(){
		int getTime = PlayerPrefs.GetInt("GetTimeCount");
		PlayerPrefs.SetInt("GetTimeCount", getTime + 1);
		return getTime;
	}
}
