using UnityEngine;

public class SocialController : MonoBehaviour {

	public UILabel text;
	public GameObject rankingWindow;
	public SoundController soundControoler;

	public void InstanceWindow(){
		int clearNum = PlayerPrefs.GetInt("ClearDansion");
		if(GlobalParam.langage == 0){
			text.text = "[ffcc00]" + clearNum + "[-]フロアをクリアしました！\nランキングで他のプレイヤーと競いましょう";
		}else{
			text.text = "You have cleared [ffcc00]" + clearNum + "[-] floors!\nCompete with other players in the ranking.";
		}
	}

	public void CloseWindow(){
		soundControoler.SoundPlay(3);
		this.gameObject.SetActive(false);
	}

	//ランキング表示
	public void ShowRankingWindow(){
		rankingWindow.SetActive(true);
		Social.ShowLeaderboardUI();
	}

	public void CloseRankingWindow(){
		rankingWindow.SetActive(false);
	}
}
