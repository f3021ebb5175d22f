/*
 * Opens the ranking window and shows the stored TotalMedal count with a suffix: Japanese when
 * langage is 0, English otherwise. It posts that count through the leaderboard controller only
 * when a Sinin key exists in PlayerPrefs.
 */
using UnityEngine;

public class CassleControoler : MonoBehaviour {

	public UILabel text;

	bool clickFlg=false;
	float stanbyAddTime=0.0f;

	float seanAddTime;

	bool textWaintFlg=false;

	public GameObject pointer;

	public SoundController soundControoler;

	public GameObject rankingWindow;
	public LeaderBoardController leaderBoradControoler;

	public UILabel rankingMedalLabel;


	public void OpenRankingWindow(){
		rankingWindow.SetActive(true);

		if(GlobalParam.langage==0){//日本語
			rankingMedalLabel.text=PlayerPrefs.GetInt("TotalMedal").ToString ()+"個";
		}else{
			rankingMedalLabel.text=PlayerPrefs.GetInt("TotalMedal").ToString ()+" Medal";
		}

		int score=PlayerPrefs.GetInt("TotalMedal");

			if(PlayerPrefs.HasKey("Sinin")){
			leaderBoradControoler.ScorePost(score);
			}
	}


	public void CloseRankingWindow(){
		// Closing is ignored while GlobalParam.WindowOpenFlg is set, so the ranking window stays
		// up.
		if(!GlobalParam.WindowOpenFlg){
			rankingWindow.SetActive(false);
		}
	}
}
