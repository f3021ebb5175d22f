/*
 * Lists the held items as plates under a grid for the altar's material and reset screens.
 * CallItemWindow and CallItemResetWindow store the plate mode and material ids, then run
 * DellListPlate, DoItemSort and generateUnitPlate in that order. SortButton repeats the same three
 * steps with the next sort order. The data is the shared GetState.haveItemDataList, which
 * DoItemSort reloads once per rebuild and extends with the unit's equipped items.
 */
using UnityEngine;
using UnityEngine.UI;

public class MaterialItemWindowControoler : MonoBehaviour {

	public	GameObject	generatePlate; //生成オブジェクト
	public	GameObject	gridObj; //GridRoot
	
	public	UnitDetealWindow	unitDetealWindowControoler; //詳細ウィンドウコントローラー
	public	GameObject	startPlate; //スタート生成座標
			
	public	GameObject	yesNoWindow;
	
	/// <summary>
	/// Vertical spacing in world units; plate n is placed at startPlate.y minus n times margin.
	/// </summary>
	float margin = 0.4415f; //アイテムと表示幅
	Vector3 defaltVec; //デフォルト座標
	
	public	bool	instanceFlg; //インスタンスフラグ
	
	bool	shopFlg;//ショップ表示フラグ
	int	type;
	int itemPos;
	
	public	UILabel	haveNumLabel;
	
	public	Color	itemOverColor;
	
	public	SoundController	soundControoler;
	public BlackSmisControoler	bloackSmisControoler;
	
	public	int	materilalIndex;
	int materilalID;
	
	int plateType;
	
	public	int	tabType;
	
	public	GameObject	sortButton;
	/// <summary>
	/// Cleared by DellListPlate, so the next DoItemSort reloads item data exactly once before the
	/// equipped items are appended.
	/// </summary>
	bool	DataBuidFlg;

	private	int	unitID;
	private	int unitIndex;
	
	int sortNum;
	public	UILabel	sortText;
	public	GameObject	arratWindow;
	
	public	void	GetDefaltPos(){
		defaltVec = gridObj.transform.position;
	}

	//ユニットプレート生成
	void generateUnitPlate(){
		
		int i = 0;
		int j = 0;
		Vector3 createPos;
		
		// The first build records the grid's starting position; every later build resets the grid
		// to it, so a scrolled offset does not carry over.
		if(!instanceFlg){
			GetDefaltPos();
			instanceFlg = true;
		}
		
		gridObj.transform.position = defaltVec;
		gridObj.GetComponent<UIGrid>().enabled = true;
		
		// j stays 0, so i equals c and is both the plate index and its row. The break fires once i
		// exceeds 6, which is after the seventh plate, so at most 7 plates are built.
		for (int c = 0;c < GetState.haveItemDataList.Count; c++){
			GameObject generateActor = GameObject.Instantiate(generatePlate);
			generateActor.transform.parent = gridObj.transform;
			generateActor.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
			//インスタンス座標
			createPos = new Vector3(startPlate.transform.position.x, startPlate.transform.position.y - (i+j) * margin,startPlate.transform.position.z);
			generateActor.transform.position = createPos;

			generateActor.GetComponent<ItemPlate>().itemIndex = i;
			generateActor.GetComponent<ItemPlate>().posIndex = i+j;
			//ゲームオブジェクト受け渡す
			generateActor.GetComponent<ItemPlate>().startPlate = startPlate;

			// Each plate gets the list entry's item index, the current plate mode (5 or 6) and the
			// unit index.
			generateActor.GetComponent<ItemPlate>().InstancePlate(GetState.haveItemDataList[c].itemIndex,false,plateType,-1,unitIndex);
			generateActor.GetComponent<ItemPlate>().blackSmisControoler = bloackSmisControoler;
			generateActor.GetComponent<ItemPlate>().materialIndex = materilalIndex;
			generateActor.GetComponent<ItemPlate>().materialID = materilalID;
			
			generateActor.SendMessage("StartCorutin");
			
			i++;
			
			if(i > 6 - j){
				break;
			}
		}
		
		gridObj.transform.position = defaltVec;
	}
	
	
	//アイテムウィンドウ表示
	public void CallItemWindow(bool _shopFlg,int _itemPos,int _materialIndex,int _materialID){
		shopFlg = _shopFlg;
		itemPos = _itemPos;
		
		type = 0;
		// Plate mode 5 is the only difference from CallItemResetWindow, which uses 6.
		plateType = 5;
		
		materilalIndex = _materialIndex;
		materilalID = _materialID;
		
		tabType = 0;
		
		DellListPlate();
		DoItemSort();
		generateUnitPlate();
	}

	//錬金ウィンドウ表示
	public	void	CallItemResetWindow(bool _shopFlg,int _itemPos, int _materialIndex,int _materialID){
		shopFlg = _shopFlg;
		itemPos = _itemPos;
		
		type = 0;
		plateType = 6;
		
		materilalIndex = _materialIndex;
		materilalID = _materialID;
		
		tabType = 0;
		
		DellListPlate();
		DoItemSort();
		generateUnitPlate();
	}
	
	public void SortButton(){
		DellListPlate();
		// Cycles the sort order 0, 1, 2, 3 and back to 0.
		sortNum++;
		if(sortNum >3){
			sortNum = 0;
		}
		DoItemSort();
		generateUnitPlate();
		soundControoler.SoundPlay(0);
	}
	
	void DoItemSort(){
		if(!DataBuidFlg){
			GetState.GetItemData(0); //アイテムデータを設定
			DataBuidFlg = true;
		}
		
		// Each of the unit's two equipment slots that is not -1 is decoded and added when column
		// 17 of its item row is 0. A missing key reads as 0, not -1.
		if(PlayerPrefs.GetInt(("UnitItem"+unitIndex+"_0")) != -1){
			int[] Data = GetState.ItemIndexData(PlayerPrefs.GetInt(("UnitItem"+unitIndex+"_0")));
			if(ItemData.ItemDatas[Data[0],17] == 0){
				GetState.haveItemDataList.Add(
					new ItemDataList(Data[0],Data[1],Data[2],Data[3],Data[4],Data[5],Data[6],Data[7],Data[8],Data[9],Data[10],Data[11],Data[12],Data[13],PlayerPrefs.GetInt(("UnitItem"+unitIndex+"_0")))
				);
			}
		}
		
		if(PlayerPrefs.GetInt(("UnitItem"+unitIndex+"_1")) != -1){
			int[] Data = GetState.ItemIndexData(PlayerPrefs.GetInt(("UnitItem"+unitIndex+"_1")));
			if(ItemData.ItemDatas[Data[0],17] == 0){
				GetState.haveItemDataList.Add(
					new ItemDataList(Data[0],Data[1],Data[2],Data[3],Data[4],Data[5],Data[6],Data[7],Data[8],Data[9],Data[10],Data[11],Data[12],Data[13],PlayerPrefs.GetInt(("UnitItem"+unitIndex+"_1")))
				);
			}
		}
		
		switch(sortNum){
			case 0:
				if(GlobalParam.langage ==0){
					sortText.text = 	"レアリティ:\n高い";
				}else{
					sortText.text = 	"Rarity:\nHigh";
				}
				GetState.haveItemDataList.Sort(ItemDataList.CompareReartyDesc);
				break;
			case 1:
				if(GlobalParam.langage ==0){
					sortText.text = 	"レアリティ:\n低い";
				}else{
					sortText.text = 	"Rarity:\nLow";
				}
				GetState.haveItemDataList.Sort(ItemDataList.CompareReartyAsc);
				break;
			case 2:
				if(GlobalParam.langage ==0){
					sortText.text = 	"入手順";
				}else{
					sortText.text = 	"Order obtained";
				}
				GetState.haveItemDataList.Sort(ItemDataList.CompareGetTimeDesc);
				break;
			case 3:
				if(GlobalParam.langage ==0){
					sortText.text = 	"種類別";
				}else{
					sortText.text = 	"Type";
				}
				GetState.haveItemDataList.Sort(ItemDataList.CompareKindAsc);
				break;
		}
	}
	
	void DellListPlate(){ //リストを削除
		DataBuidFlg = false;
		// Destroys every item and skill plate under the grid except the template named
		// StartItemPlate.
		ItemPlate[] deta =gridObj.GetComponentsInChildren<ItemPlate>();
		foreach(ItemPlate i in deta){
			if(i.gameObject.name != "StartItemPlate")
			Object.Destroy(i.gameObject);
		}
		SkillListPlate[] deta2 = gridObj.GetComponentsInChildren<SkillListPlate>();
		foreach(SkillListPlate i in deta2){
			if(i.gameObject.name != "StartItemPlate")
			Object.Destroy(i.gameObject);
		}
	}
}
