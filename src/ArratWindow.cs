/*
 * Shows a two-language alert chosen by a numeric code, and on close runs cleanup for that code.
 * ShowText stores the code, marks the main window as open, plays a sound and fills the label.
 * CloseWindow later reads the stored code to run its cleanup, plays a sound, clears both open
 * flags in GlobalParam and deactivates this object. PowerUpWindow activates this object before
 * calling ShowText(18).
 */
using UnityEngine;

public class ArratWindow : MonoBehaviour {

	public UIScrollView battleVeiwScrool;
	/// <summary>
	/// Special Dungeon button
	/// </summary>
	public GameObject specialWindow;
	/// <summary>
	/// Practice Dungeon button
	/// </summary>
	public GameObject tyutorealWindow;
	/// <summary>
	/// Text of window
	/// </summary>
	public UILabel text;
	public SoundController soundControler;
	/// <summary>
	/// Code from the last ShowText call. CloseWindow switches on it, so it must stay unchanged
	/// until the window closes.
	/// </summary>
	private int type;
	public LeaderBoardController leaderBoradControoler;
	public GameObject powerUpWindow;

	/// <summary>
	/// Codes 0 to 21 each set a message. GlobalParam.langage 0 picks the Japanese text and any
	/// other value picks the English text. A code outside that range changes neither the sound nor
	/// the text, but it is still stored and MainWindowOpenFlg is still set.
	/// </summary>
	public void ShowText(int num){
		type = num;
		GlobalParam.MainWindowOpenFlg = true;
		// Most codes report a refused action and play clip 7. Codes 6, 12, 17 and 19 announce an
		// unlock or a reward with clip 5, and code 7 uses clip 10.
		switch (num) {
		case 0:
			soundControler.SoundPlay (7);
			if (GlobalParam.langage == 0) {
				// Only one limit is reported. Item overflow takes precedence over magic overflow,
				// and materials are the fallback when neither flag is set, so code 0 sets text in
				// either language.
				if (GlobalParam.ItemOverFlg) {
					text.text = "アイテム数が上限数を超えています。いらないアイテムを売却してください";
				} else if(GlobalParam.SkillOverFlg){
					text.text = "魔法の数が上限数を超えています。いらない魔法を売却してください";
				} else {
					text.text = "マテリアルの数が上限数を超えています。いらないマテリアルを売却してください";
				} 
			} else {
				if (GlobalParam.ItemOverFlg) {
					text.text = "You cannot carry any more items. Please discard an item you do not need.";
				} else if(GlobalParam.SkillOverFlg){
					text.text = "You cannot carry any more magics. Please discard an magic you do not need.";
				} else {
					text.text = "You cannot carry any more materials. Please discard an material you do not need.";
				}
			}
			//魔法、アイテム、マテリアルのオーバー
			break;
		// Codes 1, 2, 8, 9, 10 and 13 are refusals that come from equipping magic, gear or
		// materials.
		case 1:
			soundControler.SoundPlay (7);
			if (GlobalParam.langage == 0) {
				text.text = "同じ種類の魔法を\n装備することはできません";
			} else {
				text.text = "You cannot equip multiple magics of the same type.";
			}
			//同じ種類の魔法を装備しようとした
			break;
		case 2:
			soundControler.SoundPlay (7);
			if (GlobalParam.langage == 0) {
				text.text = "武器と防具はそれぞれ一つしか装備できません";
			} else {
				text.text = "You can only equip one weapon and one shield.";
			}
			//武器と防具を二つ以上装備しようとした
			break;
		case 3:
			soundControler.SoundPlay (7);
			if (GlobalParam.langage == 0) {
				text.text = "これ以上レベルを上げることができません";
			} else {
				text.text = "You cannot increase your level any further.";
			}
			//レベルキャップに達している
			break;
		case 4:
			soundControler.SoundPlay (7);
			if (GlobalParam.langage == 0) {
				text.text = "ゴールドが足りません";
			} else {
				text.text = "You don't have enough gold.";
			}
			//お金が足りない
			break;
		case 5:
			soundControler.SoundPlay (7);
			if (GlobalParam.langage == 0) {
				text.text = "SPダンジョンへは\nまだ行けません。\n\nフロア30まで探索しましょう";
			} else {
				text.text = "You cannot enter the Special Dungeon yet.\n\nTry exploring up to the 30th floor.";
			}
			//SPダンジョンに入れない
			break;
		case 6:
			soundControler.SoundPlay (5);
			if (GlobalParam.langage == 0) {
				text.text = "SPダンジョンへ行けるようになりました!";
			} else {
				text.text = "You may now enter the Special Dungeon.";
			}
			//SPダンジョンに入れるようになった
			break;
		case 7:
			soundControler.SoundPlay (10);
			if (GlobalParam.langage == 0) {
				text.text = "装着されているマテリアルを全てリセットしました";
			} else {
				text.text = "All equipped materials were reset.";
			}
			//全てのマテリアル破棄
			break;
		case 8:
			soundControler.SoundPlay (7);
			if (GlobalParam.langage == 0) {
				text.text = "この武器はこれ以上攻撃回数を増やせません";
			} else {
				text.text = "You cannot add more attacks to this weapon.";
			}
			//攻撃回数上限
			break;
		case 9:
			soundControler.SoundPlay (7);
			if (GlobalParam.langage == 0) {
				text.text = "この武器はすでに他の属性を帯びています";
			} else {
				text.text = "This weapon already has an element equipped.";
			}
			//属性ステータスマテリアル
			break;
		case 10:
			soundControler.SoundPlay (7);
			if (GlobalParam.langage == 0) {
				text.text = "この武器にはこれ以上マテリアルを装着できません";
			} else {
				text.text = "You cannot equip more materials on this weapon.";
			}
			//武器にマテリアルを上限装着している
			break;
		case 11:
			soundControler.SoundPlay (7);
			if (GlobalParam.langage == 0) {
				text.text = "この武器にマテリアルは装着されていません";
			} else {
				text.text = "This weapon has no equipped materials.";
			}
			//武器にマテリアル一つも装着されていない
			break;
		case 12:
			soundControler.SoundPlay (5);
			if (GlobalParam.langage == 0) {
				text.text = "鍛冶屋がオープンしました！";
			} else {
				text.text = "Blacksmith is now open!";
			}
			//鍛冶屋がオープン
			break;
		case 13:
			soundControler.SoundPlay (7);
			if (GlobalParam.langage == 0) {
				text.text = "爆発効果、貫通効果、オブジェクト破壊効果は同時に装着できません";
			} else {
				text.text = "Explosive, piercing, and object breaking effects cannot be equipped simultaneously.";
			}
			//爆発、貫通、オブジェクト破壊の併用
			break;
		case 14:
			soundControler.SoundPlay (7);
			if (GlobalParam.langage == 0) {
				text.text = "鍛冶屋はフロア60までクリアすると利用できるようになります";
			} else {
				text.text = "The blacksmith is unlocked when you reach floor 60 of the dungeon.";
			}
			//鍛冶屋がまだ開いていない
			break;
		case 15:
			soundControler.SoundPlay (7);
			if (GlobalParam.langage == 0) {
				text.text = "採掘場はフロア60までクリアすると利用できるようになります";
			} else {
				text.text = "The mine is unlocked when you reach floor 60 of the dungeon.";
			}
			//採掘場がまだ開いていない
			break;
		case 16:
			soundControler.SoundPlay (7);
			if (GlobalParam.langage == 0) {
				text.text = "アルティメットダンジョンはフロア120までクリアすると利用できるようになります";
			} else {
				text.text = "The Ultimate Dungeon is unlocked when you reach floor 120 of the dungeon.";
			}
			//アルティメットダンジョンがまだ開いていない
			break;
		case 17:
			soundControler.SoundPlay (5);
			if (GlobalParam.langage == 0) {
				text.text = "アルティメットダンジョンへ行けるようになりました！\n覚醒の巫女が現れました！";
			} else {
				text.text = "You may now enter the Ultimate Dungeon!\nThe Sorceress has appeared!";
			}
			//アルティメットダンジョンへいけるようになった
			break;
		case 18:
			soundControler.SoundPlay (7);
			if (GlobalParam.langage == 0) {
				text.text = "覚醒スターの数が足りません";
			} else {
				text.text = "You don't have enough power stars.";
			}
			//覚醒スターが足りない
			break;
		case 19:
			soundControler.SoundPlay (5);
			if (GlobalParam.langage == 0) {
				text.text = "SPダンジョンチケットを獲得しました!";
			} else {
				text.text = "You got SP dungeon tickets!";
			}
			//SPダンジョンチケットあてた
			break;
		case 20:
			soundControler.SoundPlay (7);
			if (GlobalParam.langage == 0) {
				text.text = "広告動画を取得できませんでした";
			} else {
				text.text = "Could not get the ad movie.";
			}
			//動画取れなかった
			break;
		case 21:
			soundControler.SoundPlay (7);
			if (GlobalParam.langage == 0) {
				text.text = "広告動画が最後まで再生できませんでした";
			} else {
				text.text = "Ad movie could not be played until the end";
			}
			//ちゃんとみて
			break;

		}
	}

	/// <summary>
	/// Cleanup depends on the stored code. Code 2 decrements GlobalParam.WindowOpenCount. Code 18
	/// reactivates powerUpWindow, which PowerUpWindow hid before showing this alert, so the player
	/// goes back to the upgrade screen. Every code then runs the shared steps below.
	/// </summary>
	public void CloseWindow(){
		switch (type) {
		case 2:
			GlobalParam.WindowOpenCount--;
			break;
		case 3:


			break;
		case 4:
			

			break;
		case 18:
			powerUpWindow.SetActive (true);
			break;
		}
		// Clears WindowOpenFlg as well as MainWindowOpenFlg, although ShowText sets only the
		// latter. It then hides this window, so the next use needs SetActive(true) before
		// ShowText.
		soundControler.SoundPlay (0);
		GlobalParam.MainWindowOpenFlg = false;
		GlobalParam.WindowOpenFlg = false;
		this.gameObject.SetActive(false);
	}

}
