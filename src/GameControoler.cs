using UnityEngine;

public class GameControoler : MonoBehaviour {
	public GameObject torejyarMoveTarget;
	public BattleViwe battleView;
	public SoundController soundControoler;
	//ステージの長さ
	public float distance;
	public GameObject tyutorealWindow;
	public GameObject yesNoWindow;

	void Awake () {
		GlobalParam.enemyAliveNum = 0;
	}

	void Start () {
		GlobalParam.nowStep = GlobalParam.STEP.START;
		GlobalParam.distance = GlobalParam.finalDistance;
		GlobalParam.bossBattleFlg = false;
		if(PlayerPrefs.GetInt("TrainingTyutorealFlg1") == 0){
			tyutorealWindow.SetActive(true);
			tyutorealWindow.GetComponent<TyutorealWindow>().ShowTyutoreal(1);
			GlobalParam.nextStep = GlobalParam.STEP.TYUTOREAL;
		}else{
			GlobalParam.nextStep = GlobalParam.STEP.GAME;
		}
	}

	void Update () {
		//GAMEになってからスクロール開始
		if(GlobalParam.nowStep != GlobalParam.STEP.GAME && GlobalParam.nextStep == GlobalParam.STEP.GAME){
			GlobalParam.distance = distance;
		}
		GlobalParam.nowStep = GlobalParam.nextStep;
		if(GlobalParam.nowStep == GlobalParam.STEP.GAME){
			GlobalParam.distance -= GlobalParam.nomalMoveSpeed * Time.deltaTime;
			//ボス戦中はボスを倒すまでクリアしない
			if(GlobalParam.distance <= GlobalParam.finalDistance && !GlobalParam.bossBattleFlg){
				GameClear();
			}
		}
	}

	void GameClear () {
		GlobalParam.nextStep = GlobalParam.STEP.GAMECLEAR;
		if(PlayerPrefs.GetInt("ClearDansion") < GlobalParam.missionID + 1){
			PlayerPrefs.SetInt("ClearDansion", GlobalParam.missionID + 1);
			PlayerPrefs.Save();
		}
		if(PlayerPrefs.GetInt("TrainingTyutorealFlg2") == 0){
			tyutorealWindow.SetActive(true);
			tyutorealWindow.GetComponent<TyutorealWindow>().ShowTyutoreal(2);
		}else{
			yesNoWindow.SetActive(true);
			yesNoWindow.GetComponent<YesNoWindowControoler>().ShowWindow(0, GlobalParam.missionID + 1, 0);
		}
	}
}
