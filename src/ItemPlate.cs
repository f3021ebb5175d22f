using UnityEngine;

/// <summary>
/// One row of the item list. plateType picks the button: 1 close, 2 sell, 5 the material list of
/// this weapon, 6 reset this weapon's materials.
/// </summary>
public class ItemPlate : MonoBehaviour {

	public UILabel itemNameLabel, raretyLabel;
	public UISprite itemIcon;
	public UIButton buttonObj;
	public UILabel buttonText;
	public Color[] FlameColor;
	public int itemIndex;
	public int posIndex;
	public GameObject startPlate;
	public BlackSmisControoler blackSmisControoler;
	public int materialIndex;
	public int materialID;
	private int dataIndex;
	private int itemID;
	private int itemRearty;
	private int sellGold;
	private int plateType;
	private string[] raretyName = {"COMMON","UNCOMMON","RARE","S.RARE","LEGEND","UNIQUE"};

	public void InstancePlate(int _dataIndex, bool _shopFlg, int _plateType, int _pos, int _unitIndex){
		dataIndex = _dataIndex;
		plateType = _plateType;
		int[] data = GetState.ItemIndexData(dataIndex);
		itemID = data[0];
		itemRearty = data[1];
		sellGold = ItemData.ItemDatas[itemID,1];
		itemIcon.spriteName = "item_Icon_" + itemID;
		if(GlobalParam.langage == 0){
			itemNameLabel.text = ItemData.ItemNameJp[itemID];
		}else{
			itemNameLabel.text = ItemData.ItemNameEn[itemID];
		}
		switch(plateType){
		case 1:
			buttonText.text = "CLOSE";
			break;
		case 2:
			if(GlobalParam.langage == 0){
				buttonText.text = "売却  [ffcc00]" + sellGold + "G[-]";
			}else{
				buttonText.text = "Sell  [ffcc00]" + sellGold + "G[-]";
			}
			break;
		case 5:
			if(GlobalParam.langage == 0){
				buttonText.text = "選択";
			}else{
				buttonText.text = "Select";
			}
			break;
		case 6:
			if(GlobalParam.langage == 0){
				buttonText.text = "リセット";
			}else{
				buttonText.text = "Reset";
			}
			break;
		}
		buttonObj.enabled = true;
		ShowRearty(itemRearty);
	}

	public void DisideButton(){
		switch(plateType){
		case 1:
			this.gameObject.SetActive(false);
			GlobalParam.WindowOpenFlg = false;
			break;
		case 2:
			if(GlobalParam.WindowOpenCount == 0){
				GameObject.FindWithTag("MainControoler").GetComponent<ShopControoler>().ItemSell(sellGold, dataIndex);
			}
			break;
		case 5:
			blackSmisControoler.OpenMaterialList(dataIndex, itemRearty, itemID);
			break;
		case 6:
			blackSmisControoler.ResetMaterial(dataIndex);
			break;
		}
	}

	private void ShowRearty(int rearty){
		raretyLabel.text = raretyName[rearty];
		raretyLabel.color = FlameColor[rearty];
	}
}
