using UnityEngine;

public class LeaderBoardController : MonoBehaviour {

	public string leaderBoardID = "TotalMedal";
	public bool postSuccessFlg;

	//スコア送信
	public void ScorePost(int score){
		Social.ReportScore(score, leaderBoardID, success => {
			postSuccessFlg = success;
		});
	}
}
