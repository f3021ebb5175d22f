using UnityEngine;

public class DansionSelectController : MonoBehaviour {

	public GameObject generatePlate;
	public GameObject gridObj;
	public SoundController soundControoler;

	//スタートできるフロアのプレートを作る
	public void generateUnitPlate(){
		DansionSelectPlate[] oldPlate = gridObj.GetComponentsInChildren<DansionSelectPlate>();
		foreach(DansionSelectPlate plate in oldPlate){
			if(plate.gameObject != generatePlate){
				Destroy(plate.gameObject);
			}
		}
		// Floor 1 and then one shortcut every 3 cleared floors.
		int clearNum = PlayerPrefs.GetInt("ClearDansion");
		for(int id = 0; id <= clearNum; id += 3){
			GameObject plateObj = Instantiate(generatePlate);
			plateObj.SetActive(true);
			plateObj.name = "DansionPlate" + id;
			plateObj.transform.parent = gridObj.transform;
			plateObj.transform.localScale = new Vector3(1, 1, 1);
			DansionSelectPlate plate = plateObj.GetComponent<DansionSelectPlate>();
			plate.missionID = id;
			plate.soundControoler = soundControoler;
			if(GlobalParam.langage == 0){
				plateObj.GetComponentInChildren<UILabel>().text = "フロア " + (id + 1) + " から探索";
			}else{
				plateObj.GetComponentInChildren<UILabel>().text = "Start from floor " + (id + 1);
			}
		}
		gridObj.GetComponent<UIGrid>().enabled = true;
	}
}
