using UnityEngine;

public static class GlobalParam {

	public enum STEP {
		START,
		TYUTOREAL,
		GAME,
		GAMECLEAR,
		GAMEOVER
	}

	public static STEP nowStep = STEP.START;
	public static STEP nextStep = STEP.START;

	//0:日本語 1:英語
	public static int langage = 0;

	//ウィンドウ
	public static bool MainWindowOpenFlg = false;
	public static bool WindowOpenFlg = false;
	public static int WindowOpenCount = 0;
	public static bool tyutorealOpenFlg = false;

	//所持数
	public static bool ItemOverFlg = false;
	public static bool SkillOverFlg = false;
	public static bool MaterialOverFlg = false;
	public static int itemHaveNum = 0;
	public static int skillHaveNum = 0;
	public static int materialHaveNum = 0;
	public static int maxHaveItemNumShow = 100;
	public static int maxHaveSkillNumShow = 100;
	public static int maxHaveMaterialNumShow = 100;

	//プレイヤー
	public static long haveGold = 0;
	public static int PlayerMaxHP = 100;
	public static int PlayerHP = 0;
	public static int PlayerShotBaseID = 0;
	public static int allSellGold = 0;

	//ダンジョン
	public static int StartMissionID = 0;
	public static int missionID = 0;
	public static int maxMissonNum = 300;
	public static int areaBetweem = 10;
	public static bool areanaFlg = false;
	public static bool materialDansionFlg = false;
	public static bool altimateDansionFlg = false;
	public static bool bossBattleFlg = false;
	public static int enemyAliveNum = 0;

	//獲得物
	public static int getGold = 0;
	public static int getTorejyarBox1 = 0;
	public static int getTorejyarBox2 = 0;
	public static int getTorejyarBox3 = 0;
	public static int torejyarLevel = 0;

	//天候
	public static int wetherDropBunas = 0;
	public static int wetherReaMonsterApper = 0;

	//移動範囲 minX,maxX,minY,maxY
	public static float[] areaSize = {-1.5f, 1.5f, -2.5f, 2.5f};
	public static float minY = -2.5f;
	public static float maxY = 2.5f;
	public static float distance = 0;
	public static float finalDistance = 0;
	public static float nomalMoveSpeed = 0.5f;
}
