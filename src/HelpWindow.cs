/*
 * Runs an in-game help browser with twelve topics, in Japanese when GlobalParam.langage is 0 and
 * in English for any other value. Start writes the topic titles onto the list labels. A topic
 * button calls ShowHelp, which opens the detail window, has GetHelpText load that topic's page
 * array and title, and shows page 0. Each HelpWindowButton press advances one page until the count
 * stored by GetHelpText is reached, and then EndHelp hides the detail window. The showHelpFlg
 * field is set while pages are showing, and it blocks the topic buttons and closing the list
 * window until the sequence ends.
 */
using UnityEngine;

public class HelpWindow : MonoBehaviour {

	public UILabel text;
	public UILabel title;
	/// <summary>
	/// One label per topic in the list. Start fills label i with title i, so this array must hold
	/// no more than the twelve titles or Start throws IndexOutOfRangeException.
	/// </summary>
	public UILabel[] titleLabel;
	/// <summary>
	/// Page array of the open topic. GetHelpText points it at one of the HelpNText arrays, so it is
	/// replaced on every ShowHelp.
	/// </summary>
	public string[] tmpText;

	public GameObject helpDetealWindow;
	/// <summary>
	/// Index into tmpText of the page on screen. ShowHelp resets it to 0 and HelpWindowButton
	/// increments it.
	/// </summary>
	int NowNum=0;
	int eventEndTextNum=0;//どの番号で終わるかを評価

	/// <summary>
	/// Topic number passed to ShowHelp. GetHelpText switches on it, and the values 0 to 11 match
	/// the indexes of the title arrays.
	/// </summary>
	int type=0;

	public SoundController souncControoler;

	/// <summary>
	/// True from ShowHelp until EndHelp. While it is set, the topic buttons and CloseHelpWindow do
	/// nothing.
	/// </summary>
	private bool showHelpFlg=false;

	/// <summary>
	/// Topic titles in topic order. Index n is the title for ShowHelp(n) and for titleLabel[n], so
	/// HelpTitleEn must keep the same order.
	/// </summary>
	string[] HelpTitleJP ={
						"トレジャーレベルについて",
						"チェインについて",
						"魔法について",
						"属性について",
						"ショートカットについて",
						"レベルアップについて",
						"トレジャーボックスについて",
						"SPダンジョンについて",
						"闘技場について",
						"鍛冶屋について",
						"採掘場について",
						"アルティメットダンジョンについて",
	};

	/// <summary>
	/// Each element is one page, shown one per button press. The page count comes from the array
	/// length, so adding or removing an element needs no other change. Japanese pages break their
	/// lines with explicit \n.
	/// </summary>
	string[] Help0TextJP ={
		"敵を倒すとトレジャーポイントが加算され、一定値までたまると\nトレジャーレベルが上がります",
		"トレジャーレベルが高いほど\n敵を倒した際に宝箱を\nドロップする確率が上がります",
		"また、青い宝箱や金色の宝箱を\nドロップする確率も上がります"
	};

	string[] Help1TextJP ={
		"敵を一定時間内に連続で倒すと\nチェインになります",
		"チェイン数が多いほど\n敵を倒した時に加算される\nトレジャーポイントが\n多くなります"
	};

	string[] Help2TextJP ={
		"画面下の魔法アイコンを\nタップすると魔法を発動します",
		"魔法は一定時間がたつと\nチャージが完了し\n発動できるようになります",
		"魔法は3段階までチャージ可能で\nチャージレベルが高いほど\n威力や発動時間が増加します",
		"魔法は最大３つまで\n装備することができます"
	};

	string[] Help3TextJP ={
		"武器には火、光、地の３つの\n属性を帯びることがあります",
		"属性を帯びた武器で攻撃すると\nその属性が弱点の敵には\nダメージが増加します",
		"増加するダメージ量は\n武器に帯びている属性量が\n多いほど増加します"
	};

	string[] Help4TextJP ={
		"3フロア進むごとにボスが出現し\nボスを倒すとショートカットが\n開通します",
		"ショートカットが開通すれば\n次回からはそのフロアから\n探索を開始できます",
		"このショートカットの開通を\n目標にゲームを進めましょう"
	};

	string[] Help5TextJP ={
		"ゴールドを使ってプレイヤーの\nレベルを上げることができます",
		"レベルを上げるとHPが上昇します",
	};

	/// <summary>
	/// Text between [ffcc00] and [-] is color markup for the label that highlights part of the
	/// page, so keep the tags paired when editing.
	/// </summary>
	string[] Help6TextJP ={
		"トレジャーボックスは時間経過で\n[ffcc00]ゴールドと宝箱が蓄えられて[-]\nいきます",
		"蓄えられたゴールドや宝箱は\nいつでも回収することができます",
		"トレジャーボックスはこまめに回収すると良いでしょう"
	};

	string[] Help7TextJP ={
		"SPダンジョンは\n通常のダンジョンとは違った\nルールで遊べるダンジョンです",
		"入場するには\n[ffcc00]SPダンジョンチケット[-]を使うか\nゴールドを使用します",
		"SPダンジョンチケットは\n通常ダンジョンで宝箱から\n出現します",
		"SPダンジョンへはフロア30をクリア後に行けるようになります"
	};

	string[] Help8TextJP ={
		"闘技場では限時間内に\nどれだけモンスターを倒せるかを\n競い合います",
		"一定数のモンスターを倒すごとに[ffcc00]闘技場レベル[-]が上がります",
		"闘技場レベルが上がると\nモンスターが強化され\n[ffcc00]制限時間が増え[-]ます",
		"闘技場では死んでしまっても\n[ffcc00]それまでに獲得した宝箱を\n持ち帰る[-]ことができます"
	};

	string[] Help9TextJP ={
		"鍛冶屋ではダンジョンで\n見つけたマテリアルを\n[ffcc00]武器に装着[-]することができます",
		"マテリアルを装着した武器は\nその[ffcc00]マテリアルが持つ効果を\n受け継ぐ[-]ことができます",
		"マテリアルを装着できる数は\n武器によって決まっています",
		"武器に装着したマテリアルは\nリセットすることができますが\nその時装着されていた\n[ffcc00]マテリアルは消滅[-]します"	
	};

	string[] Help10TextJP ={
		"採掘場では\n武器を強化できる[ffcc00]マテリアル[-]を\n採掘することができます",
		"採掘場で出現する[ffcc00]クリスタルを\n攻撃して破壊する[-]と\nマテリアルの原石が\n見つかることがあります",
		"マテリアルの原石は\n[ffcc00]地上へ戻る時に\nマテリアルに変換[-]されます",
		"途中で死んでしまうと\n獲得した[ffcc00]マテリアルの原石は\n失われる[-]ので注意してください",
		"マテリアルの原石は\n[ffcc00]トレジャーレベルが高いほど[-]\n出現しやすくなります",
		"ただしマテリアルの原石を\n一つ取るたびに\n[ffcc00]トレジャーレベルが1下がります[-]"	
	};

	string[] Help11TextJP ={
		"アルティメットダンジョンは\n[ffcc00]最高難易度[-]のダンジョンです",
		"クリアするたびにダンジョンの\n難易度が上がっていきます",
		"アルティメットダンジョンでは\n宝箱はドロップしませんが\nプレイヤーの強化で使う\n[ffcc00]覚醒スター[-]がドロップします",
		"アルティメットダンジョンを\n誰よりも深く進み\n[ffcc00]世界一のトレジャーハンター[-]を\n目指してください!"	,	
	};





	//---------------------------Englishh-------------------------------
	string[] HelpTitleEn ={
		"About treasure level",
		"About chain",
		"About magic",
		"About element",
		"About shortcut",
		"About increase the level",
		"About treasure boxes",
		"About Special Dungeon",
		"About the arena",
		"About the blacksmith",
		"About the mine",
		"About the Ultimate Dungeon"
	};


	/// <summary>
	/// English page arrays match the Japanese ones one to one in order and page count, but carry no
	/// explicit line breaks.
	/// </summary>
	string[] Help0TextEn ={
		"Defeating enemies earns you treasure points. After earning a set number of treasure points, your treasure level will increase.",
		"The higher your treasure level is, the more likely enemies will be to drop treasure chests when you defeat them.",
		"A higher treasure level also makes enemies more likely to drop valuable chests such as blue chests and gold chests."
	};

	string[] Help1TextEn ={
		"Defeating multiple enemies within a certain amount of time will result in a chain.",
		"The longer your chain is, the more treasure points you will receive when you defeat an enemy."
	};

	string[] Help2TextEn ={
		"You can tap the magic icons at the bottom of the screen to use magic.",
		"Your magic will recharge after a set amount of time, allowing you to cast it again.",
		"Magic can be charged up to three levels. Higher levels are more powerful and last longer.",
		"You can equip up to three magic spells at one time."
	};

	string[] Help3TextEn ={
		"Some weapons have an element associated with them: Fire, Light, or Earth.",
		"Attacking with an elemental weapon deals extra damage to enemies who are weak against that element.",
		"A weapon with a higher elemental attribute will deal more additional damage."
	};

	string[] Help4TextEn ={
		"Every three floors, a boss enemy will appear. Defeating the boss will open up a shortcut.",
		"Opening up a shortcut on a floor allows you to start your adventure from that floor in the future.",
		"Try to open more and more of these shortcuts as you proceed with the game."
	};

	string[] Help5TextEn ={
		"You can spend gold to increase the level of your character.",
		"Increasing your level gives you more HP.",
	};

	string[] Help6TextEn ={
		"As time passes, treasure boxes result in stored gold and chests.",
		"Stored gold and treasure chests can be recovered at any time.",
		"Be sure not to forget to recover your treasure boxes."
	};

	string[] Help7TextEn ={
		"The Special Dungeon is played by different rules than normal dungeons.",
		"To enter an Special Dungeon, you must use either a Special Dungeon ticket or pay with gold. ",
		"Special Dungeon tickets can be found in treasure chests in normal dungeons.",
		"If you clear the floor 30 will be able to go to a Special Dungeon."
	};

	string[] Help8TextEn ={
		"In the arena, you can compete to see how many monsters you can defeat within the time limit.",
		"Each level of the arena requires that a certain number of monsters be defeated to rise to the next level.",
		"As the level increases, the monsters get stronger and the time limit increases slightly.",
		"Even if you are defeated in the arena, you may still keep all of the treasure that you obtained there."
	};

	string[] Help9TextEn ={
		"At the blacksmith, you can equip your weapons with materials you've found in the dungeon.",
		"This grants that weapon the benefits of that material.",
		"Each weapon allows a different number of materials.",
		"You can reset the materials on a weapon, but any currently equipped will disappear."	
	};

	string[] Help10TextEn ={
		"You can dig up materials in the mines that enhance your weapons.",
		"Attack the crystals that appear in the mines and destroy them to obtain ores.",
		"Return to the surface with your ores and they will transform into materials.",
		"If you die, the ores you obtained will be lost.",
		"The higher your treasure level, the more material ores will appear.",
		"Note that your treasure level decreases by one each time you collect an ore."
	};

	string[] Help11TextEn ={
		"The Ultimate Dungeon is the most difficult dungeon.",
		"Every time you clear it, the dungeon becomes more difficult.",
		"Treasure chests don't drop in the Ultimate Dungeon, but power stars drop. These are used to strengthen the player.",
		"Try to get deeper into the Ultimate Dungeon than anyone else to be the world's greatest treasure hunter!"		
	};
	//---------------------------Englishh-------------------------------



	// Use this for initialization
	void Start () {
			// Runs only once, when the component starts, so the list titles are not refreshed if
			// the language changes later. GetHelpText, by contrast, reads the language on every
			// ShowHelp.
			for(int i=0;i<titleLabel.Length;i++){	
				if(GlobalParam.langage==0){//日本語
					titleLabel[i].text=HelpTitleJP[i];
				}else{//英語
					titleLabel[i].text=HelpTitleEn[i];
				}
		}
	}
	
	public void ShowHelp(int _type){
		helpDetealWindow.SetActive(true);
		// Sets helpFlg on the detail window's TyutorealWindow and calls ButtonEnableFlgOn each
		// time a topic opens, before any page text is written.
		helpDetealWindow.GetComponent<TyutorealWindow>().helpFlg=true;
		helpDetealWindow.GetComponent<TyutorealWindow>().ButtonEnableFlgOn();
		type=_type;
		NowNum=0;
		// NowNum is reset first, and GetHelpText must run before the next line because it replaces
		// tmpText and sets eventEndTextNum. Reading tmpText earlier would show a page from the
		// previously opened topic.
		GetHelpText();
		text.text=tmpText[NowNum];
		showHelpFlg=true;

		// Sound index 0 plays when a topic opens and index 3 when the list closes, both through
		// the shared SoundController.
		souncControoler.SoundPlay(0);
	}

	public void HelpWindowButton(){
		// Increments before comparing, so the press after the last page closes the window instead
		// of indexing past the array. For example, topic 1 has two pages: the first press makes
		// NowNum 1 and shows the second page, and the second press makes it 2, which equals
		// eventEndTextNum, so EndHelp runs.
		NowNum++;

		if(NowNum==eventEndTextNum){
			EndHelp();
			
		}else{
			text.text=tmpText[NowNum];
		}
	}

	public void GetHelpText(){
		// Each case sets both the page array and the detail title from the same index, choosing
		// Japanese only when langage is 0.
		switch(type){
		case 0://レベル
			if(GlobalParam.langage==0){//日本語
				tmpText=new string[Help0TextJP.Length];
				tmpText=Help0TextJP;
				title.text=HelpTitleJP[0];
			}else{//英語
				tmpText=new string[Help0TextEn.Length];
				tmpText=Help0TextEn;
				title.text=HelpTitleEn[0];
			}

			break;
		case 1://チェイん
			if(GlobalParam.langage==0){//日本語
				tmpText=new string[Help1TextJP.Length];
				tmpText=Help1TextJP;
				title.text=HelpTitleJP[1];
			}else{//英語
				tmpText=new string[Help1TextEn.Length];
				tmpText=Help1TextEn;
				title.text=HelpTitleEn[1];
			}
			break;
		case 2://魔法
			if(GlobalParam.langage==0){//日本語
				tmpText=new string[Help2TextJP.Length];
				tmpText=Help2TextJP;
				title.text=HelpTitleJP[2];
			}else{//英語
				tmpText=new string[Help2TextEn.Length];
				tmpText=Help2TextEn;
				title.text=HelpTitleEn[2];
			}
			break;
		case 3://属性
			if(GlobalParam.langage==0){//日本語
				tmpText=new string[Help3TextJP.Length];
				tmpText=Help3TextJP;
				title.text=HelpTitleJP[3];
			}else{//英語
				tmpText=new string[Help3TextEn.Length];
				tmpText=Help3TextEn;
				title.text=HelpTitleEn[3];
			}
			break;
		case 4://ショートカット
			if(GlobalParam.langage==0){//日本語
				tmpText=new string[Help4TextJP.Length];
				tmpText=Help4TextJP;
				title.text=HelpTitleJP[4];
			}else{//英語
				tmpText=new string[Help4TextEn.Length];
				tmpText=Help4TextEn;
				title.text=HelpTitleEn[4];
			}
			break;
		case 5://レベルアップ
			if(GlobalParam.langage==0){//日本語
				tmpText=new string[Help5TextJP.Length];
				tmpText=Help5TextJP;
				title.text=HelpTitleJP[5];
			}else{//英語
				tmpText=new string[Help5TextEn.Length];
				tmpText=Help5TextEn;
				title.text=HelpTitleEn[5];
			}
			break;
			
		case 6://トレジャーボックス
			if(GlobalParam.langage==0){//日本語
				tmpText=new string[Help6TextJP.Length];
				tmpText=Help6TextJP;
				title.text=HelpTitleJP[6];
			}else{//英語
				tmpText=new string[Help6TextEn.Length];
				tmpText=Help6TextEn;
				title.text=HelpTitleEn[6];
			}
			break;
			
		case 7://SPD
			if(GlobalParam.langage==0){//日本語
				tmpText=new string[Help7TextJP.Length];
				tmpText=Help7TextJP;
				title.text=HelpTitleJP[7];
			}else{//英語
				tmpText=new string[Help7TextEn.Length];
				tmpText=Help7TextEn;
				title.text=HelpTitleEn[7];
			}
			break;
			
		case 8://闘技場
			if(GlobalParam.langage==0){//日本語
				tmpText=new string[Help8TextJP.Length];
				tmpText=Help8TextJP;
				title.text=HelpTitleJP[8];
			}else{//英語
				tmpText=new string[Help8TextEn.Length];
				tmpText=Help8TextEn;
				title.text=HelpTitleEn[8];
			}
			break;
			
		case 9://鍛冶屋
			if(GlobalParam.langage==0){//日本語
				tmpText=new string[Help9TextJP.Length];
				tmpText=Help9TextJP;
				title.text=HelpTitleJP[9];
			}else{//英語
				tmpText=new string[Help9TextEn.Length];
				tmpText=Help9TextEn;
				title.text=HelpTitleEn[9];
			}
			break;
			
		case 10://採掘場
			if(GlobalParam.langage==0){//日本語
				tmpText=new string[Help10TextJP.Length];
				tmpText=Help10TextJP;
				title.text=HelpTitleJP[10];
			}else{//英語
				tmpText=new string[Help10TextEn.Length];
				tmpText=Help10TextEn;
				title.text=HelpTitleEn[10];
			}
			break;
			
		case 11://超高難易度ダンジョン
			if(GlobalParam.langage==0){//日本語
				tmpText=new string[Help11TextJP.Length];
				tmpText=Help11TextJP;
				title.text=HelpTitleJP[11];
			}else{//英語
				tmpText=new string[Help11TextEn.Length];
				tmpText=Help11TextEn;
				title.text=HelpTitleEn[11];
			}
			break;
		}

		// Taken from whichever array tmpText now refers to, so HelpWindowButton stops right after
		// that topic's last page.
		eventEndTextNum=tmpText.Length;
	}

	void EndHelp(){
		// Hides only the detail window. The topic list stays open, and once showHelpFlg is cleared
		// its buttons and close action work again.
		helpDetealWindow.SetActive(false);
		showHelpFlg=false;
	}

	public void Help0Button(){
		// Every HelpNButton uses the same guard, so taps while a topic is open are ignored and a
		// topic cannot be switched or restarted mid-sequence.
		if(!showHelpFlg){
			ShowHelp(0);
		}
	}

	public void Help1Button(){
		if(!showHelpFlg){
			ShowHelp(1);
		}
	}

	public void Help2Button(){
		if(!showHelpFlg){
			ShowHelp(2);
		}
	}
	public void Help3Button(){
		if(!showHelpFlg){
			ShowHelp(3);
		}
	}
	public void Help4Button(){
		if(!showHelpFlg){
			ShowHelp(4);
		}
	}

	public void Help5Button(){
		if(!showHelpFlg){
			ShowHelp(5);
		}
	}

	public void Help6Button(){
		if(!showHelpFlg){
			ShowHelp(6);
		}
	}

	public void Help7Button(){
		if(!showHelpFlg){
			ShowHelp(7);
		}
	}

	public void Help8Button(){
		if(!showHelpFlg){
			ShowHelp(8);
		}
	}

	public void Help9Button(){
		if(!showHelpFlg){
			ShowHelp(9);
		}
	}

	public void Help10Button(){
		if(!showHelpFlg){
			ShowHelp(10);
		}
	}

	public void Help11Button(){
		if(!showHelpFlg){
			ShowHelp(11);
		}
	}

	public void Help12Button(){
		if(!showHelpFlg){
			ShowHelp(12);
		}
	}

	//ウィンドウを閉じる
	public void CloseHelpWindow(){
		// Closing the list is refused while a topic's pages are open. Otherwise it deactivates
		// this object, clears GlobalParam.MainWindowOpenFlg and plays sound 3.
		if(!showHelpFlg){

			gameObject.SetActive(false);
			GlobalParam.MainWindowOpenFlg=false;
			souncControoler.SoundPlay(3);

		}
	}

	public void PrivacyPolicyJump(){
		// Opens a fixed policy page through Application.OpenURL, which returns nothing, so the
		// game neither waits for nor checks the result.
		string url="https://www.game-studio.example/privacy-policy";
		Application.OpenURL(url);
	}
}
