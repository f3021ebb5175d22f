using UnityEngine;

public class ItemColectionWindowControoler : MonoBehaviour {

	public UILabel listLabel;
	private string[] raretyName = {"COMMON","UNCOMMON","RARE","S.RARE","LEGEND","UNIQUE"};

	//図鑑のリスト表示
	public void CallShopItemWindow(int tab){
		string list = "";
		for(int id = 0; id < ItemData.ItemNameJp.Length; id++){
			if(GlobalParam.langage == 0){
				list += ItemData.ItemNameJp[id];
			}else{
				list += ItemData.ItemNameEn[id];
			}
			list += "  " + raretyName[ItemData.ItemDatas[id,0]] + "\n";
		}
		listLabel.text = list;
	}
}
