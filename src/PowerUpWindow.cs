/*
 * Drives an upgrade screen with four plates that are paid for with stars saved in PlayerPrefs.
 * InstancePlate fills each plate from its saved level under "PowerUpLevel" plus the index. Each
 * PowerUpButton handler checks "HaveStar" against the cost and opens either the shortage alert or
 * a yes/no confirmation. DoPoweUp applies a purchase, plays an effect and uses delayed Invoke
 * calls to bring this window back and redraw it.
 */
using UnityEngine;

public class PowerUpWindow : MonoBehaviour {

	/// <summary>
	/// Indexed by plate number 0 to 3, matching ShowPlateText. InstancePlate loops over
	/// plateTitle.Length, so the UILabel arrays must not be longer than these.
	/// </summary>
	private string[] plateTitleJp = {"潜在能力の覚醒","力の覚醒","体力の覚醒","魔力の覚醒"};
	private string[] plateTitleEn = {"Potential Awakens","Force Awakens","Vitality Awakens","Magic Power Awakens"};
	public UILabel[] plateTitle;
	public UILabel[] plateText;
	public UILabel[] starNum;
	public UILabel haveStartNum;
	public GameObject arrartWindow;
	public YesNoWindowControoler yesNoWindowControoler;
	public GameObject blackSmisEff;
	public GameObject blackSmisEffWindow;
	public SoundController soundControoler;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}

	public void InstancePlate(){
		for (int i = 0; i<plateTitle.Length; i++) {
			if (GlobalParam.langage == 0) {
				// The shown level is the saved level plus one, so an unsaved key, read as 0, shows
				// Lv.1.
				plateTitle [i].text = plateTitleJp [i] + " Lv." + (PlayerPrefs.GetInt ("PowerUpLevel" + i) + 1);
			} else {
				plateTitle [i].text = plateTitleEn [i] + " Lv." + (PlayerPrefs.GetInt ("PowerUpLevel" + i) + 1);
			}
			ShowPlateText (i);
			starNum [i].text = "x" + NeedStarNum (i);
			haveStartNum.text = "x" + PlayerPrefs.GetInt ("HaveStar");
		}


	}

	void ShowPlateText(int i){
		switch (i) {
		case 0:
			// The level cap starts at 51 and rises by 5 per saved level. For example, saved level
			// 2 shows 61 to 66.
			int num0 = 51 + PlayerPrefs.GetInt ("PowerUpLevel"+i) * 5;
			if (GlobalParam.langage == 0) {
				plateText [i].text = "レベル上限を[ffcc00]" + num0 + "[-]から[ffcc00]" + (num0 + 5) + "[-]に上げる";
			} else {
				plateText [i].text = "Raise level limit from [ffcc00]" + num0 + "[-] to [ffcc00]" + (num0 + 5) + "[-].";
			}
			break;
		case 1:
			// Plates 1 to 3 show a bonus of 5% per saved level. For example, level 3 shows 15% to
			// 20%.
			int num1 = PlayerPrefs.GetInt ("PowerUpLevel"+i) * 5;
			if (GlobalParam.langage == 0) {
				plateText [i].text = "攻撃力UP効果を[ffcc00]" + num1 + "%[-]から[ffcc00]" + (num1 + 5) + "%[-]にする";
			} else {
				plateText [i].text = "Raise attack effectiveness from [ffcc00]" + num1 + "%[-] to [ffcc00]" + (num1 + 5) + "%[-].";
			}
			break;
		case 2:
			int num2 = PlayerPrefs.GetInt ("PowerUpLevel"+i) * 5;
			if (GlobalParam.langage == 0) {
				plateText [i].text = "HPUP効果を[ffcc00]" + num2 + "%[-]から[ffcc00]" + (num2 + 5) + "%[-]にする";
			} else {
				plateText [i].text = "Raise HP effectiveness from [ffcc00]" + num2 + "%[-] to [ffcc00]" + (num2 + 5) + "%[-].";
			}
			break;
		case 3:
			int num3 = PlayerPrefs.GetInt ("PowerUpLevel"+i) * 5;
			if (GlobalParam.langage == 0) {
				plateText [i].text = "魔法威力UP効果を[ffcc00]" + num3 + "%[-]から[ffcc00]" + (num3 + 5) + "%[-]にする";
			} else {
				plateText [i].text = "Raise magic power effectiveness from [ffcc00]" + num3 + "%[-] to [ffcc00]" + (num3 + 5) + "%[-].";
			}
			break;

		}
	}

	/// <summary>
	/// The cost rises by 10 stars per saved level from a base of 50, so saved level 3 costs 80. All
	/// four plates share this formula.
	/// </summary>
	int NeedStarNum(int i){
		int needStarNum = 50 + PlayerPrefs.GetInt ("PowerUpLevel"+i) * 10;
		return needStarNum;
	}


	/// <summary>
	/// With too few stars, this window hides and alert 18 opens, and that alert's CloseWindow
	/// reactivates this window. Otherwise the confirmation opens with id 9 plus the plate index,
	/// the cost and the current bonus. The other three handlers differ only in num.
	/// </summary>
	public void PowerUpButton0(){
		int num = 0;
		if (PlayerPrefs.GetInt ("HaveStar") < NeedStarNum(num)) {
			this.gameObject.SetActive (false);
			arrartWindow.SetActive (true);
			arrartWindow.GetComponent<ArratWindow> ().ShowText (18);
		} else {
			soundControoler.SoundPlay (0);
			this.gameObject.SetActive (false);
			yesNoWindowControoler.gameObject.SetActive (true);
			yesNoWindowControoler.ShowWindow (9 + num, NeedStarNum(num), PlayerPrefs.GetInt ("PowerUpLevel"+num) * 5);
		}
	}

	public void PowerUpButton1(){
		int num = 1;
		if (PlayerPrefs.GetInt ("HaveStar") < NeedStarNum(num)) {
			this.gameObject.SetActive (false);
			arrartWindow.SetActive (true);
			arrartWindow.GetComponent<ArratWindow> ().ShowText (18);
		} else {
			soundControoler.SoundPlay (0);
			this.gameObject.SetActive (false);
			yesNoWindowControoler.gameObject.SetActive (true);
			yesNoWindowControoler.ShowWindow (9 + num, NeedStarNum(num), PlayerPrefs.GetInt ("PowerUpLevel"+num) * 5);
		}
	}

	public void PowerUpButton2(){
		int num = 2;
		if (PlayerPrefs.GetInt ("HaveStar") < NeedStarNum(num)) {
			this.gameObject.SetActive (false);
			arrartWindow.SetActive (true);
			arrartWindow.GetComponent<ArratWindow> ().ShowText (18);
		} else {
			soundControoler.SoundPlay (0);
			this.gameObject.SetActive (false);
			yesNoWindowControoler.gameObject.SetActive (true);
			yesNoWindowControoler.ShowWindow (9 + num, NeedStarNum(num), PlayerPrefs.GetInt ("PowerUpLevel"+num) * 5);
		}
	}

	public void PowerUpButton3(){
		int num = 3;
		if (PlayerPrefs.GetInt ("HaveStar") < NeedStarNum(num)) {
			this.gameObject.SetActive (false);
			arrartWindow.SetActive (true);
			arrartWindow.GetComponent<ArratWindow> ().ShowText (18);
		} else {
			soundControoler.SoundPlay (0);
			this.gameObject.SetActive (false);
			yesNoWindowControoler.gameObject.SetActive (true);
			yesNoWindowControoler.ShowWindow (9 + num, NeedStarNum(num), PlayerPrefs.GetInt ("PowerUpLevel"+num) * 5);
		}
	}

	/// <summary>
	/// Makes no star check itself and relies on the earlier button handler check. The cost is
	/// subtracted before the level is raised. In the reverse order it would charge the next level's
	/// price, for example 60 instead of 50 at level 0.
	/// </summary>
	public void DoPoweUp(int num){
		soundControoler.SoundPlay (12);
		PlayerPrefs.SetInt ("HaveStar", PlayerPrefs.GetInt ("HaveStar") - NeedStarNum (num));
		PlayerPrefs.SetInt ("PowerUpLevel" + num, PlayerPrefs.GetInt ("PowerUpLevel" + num) + 1);
		blackSmisEff.SetActive (true);
		blackSmisEffWindow.SetActive (true);
		blackSmisEffWindow.GetComponent<TweenScale> ().ResetToBeginning ();
		blackSmisEffWindow.GetComponent<TweenScale> ().PlayForward ();
		if (GlobalParam.langage == 0) {
			blackSmisEff.GetComponent<UILabel> ().text = "覚醒完了";
		} else {
			blackSmisEff.GetComponent<UILabel> ().text = "POWER UP";
		}
		blackSmisEff.GetComponent<TypewriterEffect> ().enabled = true;
		blackSmisEff.GetComponent<TypewriterEffect> ().ResetToBeginning ();
		// ShowMageEff plays the label's scale tween at 0.5 s. HideMageEff runs at 1.8 s, hides the
		// effect, reactivates this window and redraws the plates with the new level and star
		// balance.
		Invoke ("HideMageEff", 1.8f);
		Invoke ("ShowMageEff", 0.5f);

	}

	void ShowMageEff(){
		blackSmisEff.GetComponent<TweenScale> ().PlayForward ();
	}

	void HideMageEff(){
		blackSmisEff.SetActive (false);
		blackSmisEffWindow.SetActive (false);
		this.gameObject.SetActive (true);
		InstancePlate ();
	}

}
