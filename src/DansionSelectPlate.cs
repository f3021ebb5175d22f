using UnityEngine;

public class DansionSelectPlate : MonoBehaviour {

	public int missionID;
	public SoundController soundControoler;

	//このフロアからスタート
	public void StartDansion(){
		soundControoler.SoundPlay(0);
		GlobalParam.StartMissionID = missionID;
		GlobalParam.missionID = missionID;
		GlobalParam.MainWindowOpenFlg = false;
		Application.LoadLevel("Game");
	}
}
