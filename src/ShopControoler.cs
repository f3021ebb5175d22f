using UnityEngine;

public class ShopControoler : MonoBehaviour {

	public ItemWindowControoler itemWindow;
	public MaterialWindowControoler materialWindow;
	public UnitDetealWindow unitDetealWindow;
	public SoundController soundControoler;

	//マテリアル売却
	public void MaterialSell(int gold, int dataIndex){
		AddGold(gold);
		GetState.DeleteMaterialData(dataIndex);
		GetState.GetMaterialData();
		GlobalParam.materialHaveNum = GetState.HaveMaterialDataList.Count;
		GlobalParam.MaterialOverFlg = GlobalParam.materialHaveNum >= GlobalParam.maxHaveMaterialNumShow;
		materialWindow.CallMaterialListWindow(-1, true, 0, 0);
	}

	//アイテム売却
	public void ItemSell(int gold, int dataIndex){
		AddGold(gold);
		GetState.DeleteItemData(dataIndex);
		itemWindow.CallShopItemWindow(0, true, 2, false);
		GlobalParam.ItemOverFlg = GlobalParam.itemHaveNum >= GlobalParam.maxHaveItemNumShow;
	}

	void AddGold(int gold){
		GlobalParam.haveGold += gold;
		PlayerPrefs.SetString("HaveGold", GlobalParam.haveGold.ToString());
		unitDetealWindow.ShowStatsu();
		soundControoler.SoundPlay(1);
	}
}
