using UnityEngine;

public class ItemWindowControoler : MonoBehaviour {

	public GameObject generatePlate; //生成オブジェクト
	public GameObject gridObj; //GridRoot
	public GameObject startPlate; //スタート生成座標
	public GameObject materialWindow; //マテリアルタブ
	public SoundController soundControoler;
	public UILabel haveNumLabel;
	public Color itemOverColor;
	Color defaltNumColor;
	bool numColorFlg;
	
	float margin = 0.4415f;
	int tabType;
	bool shopFlg;
	int plateType;
	bool flg;

	//アイテムウィンドウ表示
	public void CallShopItemWindow(int _tab, bool _shopFlg, int _plateType, bool _flg){
		tabType = _tab;
		shopFlg = _shopFlg;
		plateType = _plateType;
		flg = _flg;
		DellListPlate();
		GetState.GetItemData(-1);
		GlobalParam.itemHaveNum = GetState.haveItemDataList.Count;
		for(int i = 0; i < GetState.haveItemDataList.Count; i++){
			GameObject plateObj = Instantiate(generatePlate);
			plateObj.SetActive(true);
			plateObj.name = "ItemPlate" + i;
			plateObj.transform.parent = gridObj.transform;
			plateObj.transform.localScale = new Vector3(1, 1, 1);
			plateObj.transform.position = new Vector3(startPlate.transform.position.x, startPlate.transform.position.y - i * margin, startPlate.transform.position.z);
			ItemPlate plate = plateObj.GetComponent<ItemPlate>();
			plate.itemIndex = i;
			plate.posIndex = i;
			plate.startPlate = startPlate;
			plate.InstancePlate(GetState.haveItemDataList[i].itemIndex, shopFlg, plateType, -1, 0);
		}
		gridObj.GetComponent<UIGrid>().enabled = true;
		haveNumLabel.text = GlobalParam.itemHaveNum + " / " + GlobalParam.maxHaveItemNumShow;
		if(!numColorFlg){
			numColorFlg = true;
			defaltNumColor = haveNumLabel.color;
		}
		if(GlobalParam.itemHaveNum >= GlobalParam.maxHaveItemNumShow){
			haveNumLabel.color = itemOverColor;
		}else{
			haveNumLabel.color = defaltNumColor;
		}
	}

	//アイテムタブ
	public void ItemTab(){
		soundControoler.SoundPlay(0);
		CallShopItemWindow(0, shopFlg, plateType, flg);
	}

	//マテリアルタブ
	public void MaterialTab(){
		soundControoler.SoundPlay(0);
		DellListPlate();
		tabType = 1;
		materialWindow.SetActive(true);
		materialWindow.GetComponent<MaterialWindowControoler>().CallMaterialListWindow(-1, true, 0, 0);
	}

	// Also hides the materials tab, so closing the item window closes both tabs.
	void DellListPlate(){
		materialWindow.SetActive(false);
		ItemPlate[] deta = gridObj.GetComponentsInChildren<ItemPlate>();
		foreach(ItemPlate i in deta){
			if(i.gameObject.name != "StartItemPlate" && i.gameObject != generatePlate)
			Destroy(i.gameObject);
		}
	}
}
