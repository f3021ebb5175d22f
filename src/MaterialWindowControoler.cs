/*
 * Fills the material list window with recycled MaterialPlate rows, either in blacksmith equip mode
 * or in shop sell mode, as chosen by shopFlg. CallMaterialListWindow stores the item being worked
 * on, reloads the held materials and deletes old plates. It then sorts the list and builds at most
 * six plates. SortButton repeats these steps with the next sort order. Each plate gets its row,
 * slot, mode and item fields and then starts its own scroll loop, which covers the rest of the
 * list. Shop mode uses gridObj2, shopStartPlate and shopSortText in place of gridObj, startPlate
 * and sortText.
 */
using UnityEngine;

public class MaterialWindowControoler : MonoBehaviour {

	public GameObject generatePlate, gridObj, gridObj2, unitDetealWindow, startPlate, shopStartPlate, noSkillLabel;
	public SoundController soundController;
	private Vector3 defaltVec;
	private bool instanceFlg;
	private bool showMode;
	private int index;
	private bool shopFlg;
	public UILabel haveSkillNum;
	public Color overColor;
	private Color defaltNumColor;
	private bool numColorFlg;
	public BlackSmisControoler bloackSmisControoler;
	public int tabType;
	public GameObject sortButton;
	private int itemID;
	private int itemRearty;
	public Color[] color;
	private int itemDataIndex;
	private int sortNum;
	public UILabel sortText;
	public UILabel shopSortText;
	public GameObject itemMaterialWindow;
	public float margin = 0.56F;
	public ArratWindow arrartWindow;
	
	/// <summary>
	/// Records the grid's home position so generateMaterialPlate can move it back for a new list.
	/// </summary>
	public void GetDefaltPos() {
		defaltVec = gridObj.transform.position;
	}
	
	//リストプレートのセット
	private void generateMaterialPlate() {
		// skipCount stays 0 here, so row i sits i * margin below the start plate and its posIndex
		// equals its itemIndex.
		int skipCount = 0;
		int num = 0;
		GlobalParam.allSellGold = 0;
		if (!shopFlg) {
			// In equip mode the first build remembers the grid position and later builds move the
			// grid back to it, so a new list starts unscrolled.
			if (!instanceFlg) {
				defaltVec = gridObj.transform.position;
				instanceFlg = true;
			} else {
				gridObj.transform.position = defaltVec;
			}
		}
		
		for(int x=0; x<GetState.HaveMaterialDataList.Count; x++) {
			GameObject plateObj = Instantiate(generatePlate);
			if (shopFlg) {
				plateObj.transform.parent = gridObj2.transform;
			} else {
				plateObj.transform.parent = gridObj.transform;
			}
			plateObj.transform.localScale = new Vector3(1, 1, 1);
			Vector3 vec2 = new Vector3(startPlate.transform.position.x, startPlate.transform.position.y - ((num + skipCount) * margin), startPlate.transform.position.z);
			if (shopFlg) {
				vec2 = new Vector3(shopStartPlate.transform.position.x, shopStartPlate.transform.position.y - ((num + skipCount) * margin), shopStartPlate.transform.position.z);
				plateObj.GetComponent<MaterialPlate>().startPlate = shopStartPlate;
			} else {
				plateObj.GetComponent<MaterialPlate>().startPlate = startPlate;
			}
			plateObj.transform.position = vec2;
			plateObj.GetComponent<MaterialPlate>().sellFlg = shopFlg;
			plateObj.GetComponent<MaterialPlate>().itemIndex = num;
			plateObj.GetComponent<MaterialPlate>().posIndex = num + skipCount;
			// skillPos 0 is passed, so plates outside sell mode show the equip text rather than
			// close.
			plateObj.GetComponent<MaterialPlate>().InstancePlate(GetState.HaveMaterialDataList[x].skillIndex, 0, index);
			
			// These fields are read only when the plate's button is pressed, so setting them after
			// InstancePlate is enough.
			plateObj.GetComponent<MaterialPlate>().materialWindowControoler = this;
			plateObj.GetComponent<MaterialPlate>().blackSmisControoler = bloackSmisControoler;
			plateObj.GetComponent<MaterialPlate>().itemDataIndex = itemDataIndex;
			plateObj.GetComponent<MaterialPlate>().itemID = itemID;
			plateObj.GetComponent<MaterialPlate>().itemRearty = itemRearty;
			// Starts the plate's recycle loop through its StartCorutin method.
			plateObj.SendMessage("StartCorutin");
			num++;
			// With skipCount 0 the loop stops after six plates; e.g. with 20 materials only rows 0
			// to 5 are built, and the plates' own loops reuse them for the rest.
			if (num > 5 - skipCount) {
				break;
			}
		}
		if (!shopFlg) {
			// The empty-list label is only used in equip mode.
			if (num == 0 && skipCount == 0) {
				noSkillLabel.SetActive(true);
			} else {
				noSkillLabel.SetActive(false);
			}
		}
		haveSkillNum.text = GlobalParam.materialHaveNum + " / " + GlobalParam.maxHaveMaterialNumShow;
		// The count shows overColor while holdings reach the shown maximum, else the label's first
		// color.
		if (!numColorFlg) {
			numColorFlg = true;
			defaltNumColor = haveSkillNum.color;
		}
		if (GlobalParam.materialHaveNum >= GlobalParam.maxHaveMaterialNumShow) {
			haveSkillNum.color = overColor;
		} else {
			haveSkillNum.color = defaltNumColor;
		}
	}
	
	public void CallMaterialListWindow(int _itemDataIndex, bool _shopFlg, int _itemRearty, int _itemID) {
		itemDataIndex = _itemDataIndex;
		itemID = _itemID;
		itemRearty = _itemRearty;
		shopFlg = _shopFlg;
		GetState.GetMaterialData();
		DellListPlate();//リストにあるイラストを削除
		DoSkillSort();//並び替えの準備
		generateMaterialPlate();//スキルプレートの作成
	}
	
	//ソートボタンを押したとき
	public void SortButton() {
		// Cycles 0, 1, 2, 3 and back to 0; sorting runs before the rebuild so the new plates
		// follow the new order.
		sortNum++;
		if (sortNum > 3) {
			sortNum = 0;
		}
		DoSkillSort();
		DellListPlate();
		generateMaterialPlate();
		soundController.SoundPlay(0);
	}
	
	//並び替えの処理
	private void DoSkillSort () {
		
		// Nothing is sorted or relabeled while more than one window is open. Each case reloads the
		// list before sorting, so the result does not depend on the previous sort.
		if (GlobalParam.WindowOpenCount <= 1) {
			switch (sortNum) {
			case 0:
				if (!shopFlg) {
					if (GlobalParam.langage == 0) {
						sortText.text = "レアリティ:\n高い";
					} else {
						sortText.text = "Rarity:\nHigh";
					}
				} else {
					if (GlobalParam.langage == 0) {
						shopSortText.text = "レアリティ:\n高い";
					} else {
						shopSortText.text = "Rarity:\nHigh";
					}
				}
				GetState.GetMaterialData();
				GetState.HaveMaterialDataList.Sort(SkillDataList.CompareReartyDesc);
				break;
			case 1:
				if (!shopFlg) {
					if (GlobalParam.langage == 0) {
						sortText.text = "レアリティ:\n低い";
					} else {
						sortText.text = "Rarity:\nLow";
					}
				} else {
					if (GlobalParam.langage == 0) {
						shopSortText.text = "レアリティ:\n低い";
					} else {
						shopSortText.text = "Rarity:\nLow";
					}
				}
				GetState.GetMaterialData();
				GetState.HaveMaterialDataList.Sort(SkillDataList.CompareRertyAsc);
				break;
			case 2:
				if (!shopFlg) {
					if (GlobalParam.langage == 0) {
						sortText.text = "入手順";
					} else {
						sortText.text = "Order obtained";
					}
				} else {
					if (GlobalParam.langage == 0) {
						shopSortText.text = "入手順";
					} else {
						shopSortText.text = "Order obtained";
					}
				}
				GetState.GetMaterialData();
				GetState.HaveMaterialDataList.Sort(SkillDataList.CompareGetTimeDesc);
				break;
			case 3:
				if (!shopFlg) {
					if (GlobalParam.langage == 0) {
						sortText.text = "種類別";
					} else {
						sortText.text = "Type";
					}
				} else {
					if (GlobalParam.langage == 0) {
						shopSortText.text = "種類別";
					} else {
						shopSortText.text = "Type";
					}
				}
				GetState.GetMaterialData();
				GetState.HaveMaterialDataList.Sort(SkillDataList.CompareIDAsc);
				break;
			}
		}
	}
	
	//プレートの削除
	private void DellListPlate () {
		// Keeps the template plate, named StartItemPlate or StartPlate, in each grid. Destroy
		// takes effect at the end of the frame, so the new plates exist beside the old ones for
		// that frame.
		if (shopFlg) {	
			MaterialPlate[] skillListPlateList = gridObj2.GetComponentsInChildren<MaterialPlate>();
			foreach(MaterialPlate skillListPlate in skillListPlateList) {
				if (skillListPlate.gameObject.name != "StartItemPlate") {
					Destroy(skillListPlate.gameObject);
				}
			}
		} else {
			MaterialPlate[] skillListPlateList = gridObj.GetComponentsInChildren<MaterialPlate>();
			foreach(MaterialPlate skillListPlate in skillListPlateList) {
				if (skillListPlate.gameObject.name != "StartPlate") {
					Destroy(skillListPlate.gameObject);
				}
			}
		}
	}
	
	//スリルリストを閉じる
	public void CloseSkillList () {
		// Hides the list and shows itemMaterialWindow again.
		GlobalParam.WindowOpenFlg = false;
		this.gameObject.SetActive(false);
		itemMaterialWindow.SetActive(true);
	}
	
	/// <summary>
	/// Opens the unit detail window and fills it with 0, 0 and index.
	/// </summary>
	public void SkillReflesh () {
		unitDetealWindow.SetActive(true);
		unitDetealWindow.GetComponent<UnitDetealWindow>().InstanceDetealPlate(0, 0, index);
	}

	/// <summary>
	/// Marks a window as open and shows arrartWindow with text 1.
	/// </summary>
	public void ShowArrart () {
		GlobalParam.WindowOpenFlg = true;
		arrartWindow.gameObject.SetActive(true);
		arrartWindow.ShowText(1);
	}
}
