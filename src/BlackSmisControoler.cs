/*
 * Fits materials into a weapon's slots. OpenMaterialList swaps the item window for the material
 * list. MageYesNoWindow stores the chosen indexes in fields and opens a confirm window, so
 * MageYesButton must follow it and works on those stored values. ResetMaterial empties a weapon's
 * slots, and ShowArrart opens the notice window with a message number.
 */
using UnityEngine;

public class BlackSmisControoler : MonoBehaviour {

	public MaterialWindowControoler materialWindowControoler;
	public GameObject materialItemWindow;
	public GameObject mageWindow;
	public UILabel mageText;
	public GameObject arratWindow;
	public SoundController soundControoler;

	/// <summary>
	/// Set by MageYesNoWindow and read back by MageYesButton.
	/// </summary>
	private int itemDataIndex;
	private int materialDataIndex;
	private int itemRearty;
	private int itemID;
	private int materialID;

	//武器のマテリアルリストを開く
	public void OpenMaterialList(int _itemDataIndex, int _itemRearty, int _itemID){
		soundControoler.SoundPlay(0);
		materialItemWindow.SetActive(false);
		materialWindowControoler.gameObject.SetActive(true);
		materialWindowControoler.CallMaterialListWindow(_itemDataIndex, false, _itemRearty, _itemID);
	}

	//装着確認
	public void MageYesNoWindow(int _itemDataIndex, int _materialDataIndex, int _itemRearty, int _itemID, int _materialID, int _materialRearty){
		itemDataIndex = _itemDataIndex;
		materialDataIndex = _materialDataIndex;
		itemRearty = _itemRearty;
		itemID = _itemID;
		materialID = _materialID;
		soundControoler.SoundPlay(0);
		mageWindow.SetActive(true);
		GlobalParam.WindowOpenFlg = true;
		// Language 0 uses the Japanese names; any other value uses English.
		if(GlobalParam.langage == 0){
			mageText.text = ItemData.ItemNameJp[itemID] + "に\n" + ItemData.MaterialNameJp[materialID] + "を装着しますか？";
		}else{
			mageText.text = "Equip " + ItemData.MaterialNameEn[materialID] + "\non " + ItemData.ItemNameEn[itemID] + "?";
		}
	}

	public void MageYesButton(){
		mageWindow.SetActive(false);
		GlobalParam.WindowOpenFlg = false;
		int[] data = GetState.ItemIndexData(itemDataIndex);
		// Only the first ItemDatas[id,2] slots of [3..13] are usable; -1 is a free slot.
		int freeSlot = -1;
		// With ItemDatas[data[0],2] equal to 2, only data[3] and data[4] are checked.
		for(int i = 3; i < 3 + ItemData.ItemDatas[data[0],2]; i++){
			if(data[i] == -1){
				freeSlot = i;
				break;
			}
		}
		if(freeSlot == -1){
			// No free slot: notice 10 is shown, nothing is saved and the material is kept.
			ShowArrart(10);
			return;
		}
		data[freeSlot] = materialID;
		// The weapon is saved before the material is removed, and the list is then reloaded and
		// recounted.
		GetState.SaveItemData(itemDataIndex, data);
		GetState.DeleteMaterialData(materialDataIndex);
		GetState.GetMaterialData();
		GlobalParam.materialHaveNum = GetState.HaveMaterialDataList.Count;
		GlobalParam.MaterialOverFlg = GlobalParam.materialHaveNum >= GlobalParam.maxHaveMaterialNumShow;
		soundControoler.SoundPlay(12);
		// Reopens the same weapon's list so that it shows the new slot.
		materialWindowControoler.CallMaterialListWindow(itemDataIndex, false, itemRearty, itemID);
	}

	public void MageNoButton(){
		soundControoler.SoundPlay(3);
		mageWindow.SetActive(false);
		GlobalParam.WindowOpenFlg = false;
	}

	//武器のマテリアルを全て外す
	public void ResetMaterial(int _itemDataIndex){
		int[] data = GetState.ItemIndexData(_itemDataIndex);
		bool haveFlg = false;
		// Clears every slot from index 3 to the end of the array, not just the usable ones.
		for(int i = 3; i < data.Length; i++){
			if(data[i] != -1){
				haveFlg = true;
				data[i] = -1;
			}
		}
		if(!haveFlg){
			// With no material fitted, notice 11 is shown and nothing is saved.
			ShowArrart(11);
			return;
		}
		GetState.SaveItemData(_itemDataIndex, data);
		ShowArrart(7);
	}

	void ShowArrart(int num){
		arratWindow.SetActive(true);
		arratWindow.GetComponent<ArratWindow>().ShowText(num);
		// Marks a window as open, just as MageYesNoWindow does.
		GlobalParam.WindowOpenFlg = true;
	}
}
