/*
 * Runs a paged help dialog. ShowTyutoreal picks one of ten topics by number, and GetTyutorealText
 * loads that topic's title and page array in Japanese or English. Each accepted press sent to
 * TyutorealButton then moves forward one page until the page count is reached. EndTyutoreal hides
 * the dialog, stores a per-topic completion flag in PlayerPrefs, clears the shared GlobalParam
 * open flags and opens the screen that topic leads into. Presses are ignored for the first second
 * after a topic opens, and two helpers grey out or restore the town menu buttons.
 */
using UnityEngine;

public class TyutorealWindow : MonoBehaviour
{
		public UILabel text;
		public UILabel title;
		/// <summary>
		/// Pages of the topic now shown. After GetTyutorealText it refers to one of the private
		/// text arrays below, so changing its elements changes that array for later showings too.
		/// </summary>
		public string[] tmpText;
		public MainControoler mainControoler;
    /// <summary>
    /// When true, presses are passed to helpWindow instead of paging. ShowTyutoreal always resets
    /// it to false, so code that wants help routing must set it after opening a topic.
    /// </summary>
    public bool helpFlg;
    public HelpWindow helpWindow;
    /// <summary>
    /// Index of the page on screen, from 0 up to eventEndTextNum - 1; reaching eventEndTextNum ends
    /// the topic.
    /// </summary>
    int NowNum = 0;
    /// <summary>
    /// Page count of the loaded topic, taken from tmpText.Length at the end of GetTyutorealText.
    /// </summary>
    int eventEndTextNum = 0;
    /// <summary>
    /// Topic number 0 to 9. It selects the text arrays, the title index and the closing action in
    /// EndTyutoreal.
    /// </summary>
    int type = 0;
		public GameObject[] tyutorealHand;
    /// <summary>
    /// Gate for TyutorealButton. It is false from ShowTyutoreal until ButtonEnableFlgOn runs one
    /// second later, and presses in that time are dropped without sound.
    /// </summary>
    bool butoonEnableFlg = false;
    /// <summary>
    /// Titles indexed by topic number. Each JP/En pair of page arrays below has the same length, so
    /// a topic has the same page count in either language.
    /// </summary>
    private string[] TyutorealTitleTextJp = new string[] 
    {
        "このゲームについて",
        "チュートリアル1",
        "チュートリアル2",
        "トレジャーボックスについて",
        "SPダンジョンについて",
        "闘技場について",
        "鍛冶屋について",
        "採掘場について",
        "アルティメットダンジョンについて",
        "覚醒の巫女について"
    };
    /// <summary>
    /// Page strings use NGUI colour markup: [ffcc00] starts highlighted text and [-] returns to the
    /// previous colour, while \n breaks lines inside the label.
    /// </summary>
    private string[] Tyutoreal0TextJP = new string[] 
    {
        "このゲームは装備品を集めながらダンジョンの地下深くを目指す\nアクションRPGです",
        "ダンジョンから見つかる装備品で\n[ffcc00]自分を強化[-]しながら\nより深いフロアを目指しましょう",
        "では早速ダンジョンへ\n向かいましょう!"
    };
    private string[] Tyutoreal1TextJP = new string[] 
    {
        "ダンジョン内の移動は\n[ffcc00]スワイプ[-]で行います。\n移動速度は[ffcc00]オプションで調整[-]することができます",
        "通常攻撃は自動で行われます",
        "画面下の[ffcc00]魔法アイコンをタップ[-]\nすると魔法を発動します",
        "魔法は一定時間がたつと\n[ffcc00]チャージが完了[-]し\n発動できるようになります",
        "魔法は[ffcc00]3段階までチャージ可能[-]で\nチャージレベルが高いほど\n[ffcc00]威力や発動時間が増加[-]します",
        "ダンジョンの一番奥にある\n[ffcc00]階段までたどり着けばクリア[-]\nとなります",
        "それではまず\n階段までたどり着いて\nみましょう"
    };
    private string[] Tyutoreal2TextJP = new string[] 
    {
        "ダンジョンをクリアすると\n次のフロアへ進むか\n地上へ戻るか選べます",
        "地上へ戻ると\nダンジョンで獲得した[ffcc00]ゴールドや装備品を持ち帰る[-]ことができます",
        "次のフロアへ進む場合\n[ffcc00]HPはそのままで[-]\n次のフロアの探索を行います",
        "もしで死んでしまった場合\n獲得したゴールドや装備品は\n[ffcc00]全て失う[-]ので注意してください",
        "3フロア進むごとに\nボスが出現し\n[ffcc00]ボスを倒すとショートカットが\n開通[-]します",
        "ショートカットが開通すれば\n[ffcc00]次回からはそのフロアから\n探索を開始[-]できます",
        "この\n[ffcc00]ショートカットの開通を目標[-]に\nゲームを進めましょう"
    };
    private string[] Tyutoreal3TextJP = new string[] 
    {
        "トレジャーボックスは時間経過で\n[ffcc00]ゴールドと宝箱が蓄えられて[-]\nいきます",
        "蓄えられたゴールドや宝箱は\nいつでも回収することができます",
        "トレジャーボックスはこまめに回収すると良いでしょう"
    };
    private string[] Tyutoreal4TextJP = new string[] 
    {
        "SPダンジョンは\n通常のダンジョンとは違った\nルールで遊べるダンジョンです",
        "入場するには\n[ffcc00]SPダンジョンチケット[-]を使うか\nゴールドを使用します",
        "SPダンジョンチケットは\n通常ダンジョンで宝箱から\n出現します"
    };
    private string[] Tyutoreal5TextJP = new string[] 
    {
        "闘技場では限時間内に\nどれだけモンスターを倒せるかを\n競い合います",
        "一定数のモンスターを倒すごとに[ffcc00]闘技場レベル[-]が上がります",
        "闘技場レベルが上がると\nモンスターが強化され\n[ffcc00]制限時間が増え[-]ます",
        "闘技場では死んでしまっても\n[ffcc00]それまでに獲得した宝箱を\n持ち帰る[-]ことができます"
    };
    private string[] Tyutoreal6TextJP = new string[] 
    {
        "鍛冶屋ではダンジョンで\n見つけたマテリアルを\n[ffcc00]武器に装着[-]することができます",
        "マテリアルを装着した武器は\nその[ffcc00]マテリアルが持つ効果を\n受け継ぐ[-]ことができます",
        "マテリアルを装着できる数は\n武器によって決まっています",
        "武器に装着したマテリアルは\nリセットすることができますが\nその時装着されていた\n[ffcc00]マテリアルは消滅[-]します"
    };
    private string[] Tyutoreal7TextJP = new string[] 
    {
        "採掘場では\n武器を強化できる[ffcc00]マテリアル[-]を\n採掘することができます",
        "採掘場で出現する[ffcc00]クリスタルを\n攻撃して破壊する[-]と\nマテリアルの原石が\n見つかることがあります",
        "マテリアルの原石は\n[ffcc00]地上へ戻る時に\nマテリアルに変換[-]されます",
        "途中で死んでしまうと\n獲得した[ffcc00]マテリアルの原石は\n失われる[-]ので注意してください",
        "マテリアルの原石は\n[ffcc00]トレジャーレベルが高いほど[-]\n出現しやすくなります",
        "ただしマテリアルの原石を\n一つ取るたびに\n[ffcc00]トレジャーレベルが1下がります[-]"
    };
    private string[] Tyutoreal8TextJP = new string[] 
    {
        "アルティメットダンジョンは\n[ffcc00]最高難易度[-]のダンジョンです",
        "クリアするたびにダンジョンの\n難易度が上がっていきます",
        "アルティメットダンジョンでは\n宝箱はドロップしませんが\nプレイヤーの強化で使う\n[ffcc00]覚醒スター[-]がドロップします",
        "アルティメットダンジョンを\n誰よりも深く進み\n[ffcc00]世界一のトレジャーハンター[-]を\n目指してください!"
    };
    private string[] Tyutoreal9TextJP = new string[] 
    {
        "覚醒の巫女はアルティメットダンジョンで手に入る[ffcc00]覚醒スターを\n使ってプレイヤーを強化[-]\nしてくれます",
        "好きな項目を強化し\n自分のプレイスタイルにあった\nキャラクターにしましょう"
    };
    /// <summary>
    /// English set, selected when GlobalParam.langage is any value other than 0.
    /// </summary>
    private string[] TyutorealTitleTextEn = new string[] 
    {
        "About this game",
        "Tutorial 1",
        "Tutorial 2",
        "About treasure box",
        "About Special Dungeon",
        "About the arena",
        "About the blacksmith",
        "About the mine",
        "About the Ultimate Dungeon",
        "About the Sorceress"
    };
    private string[] Tyutoreal0TextEn = new string[] 
    {
        "This game is an action RPG where the goal is to explore deep into the underground dungeon while while collecting equipment.",
        "Strengthen yourself with the equipment you find in the dungeon so that you can explore deeper and deeper.",
        "Ready?\nLet's head to the dungeon!"
    };
    private string[] Tyutoreal1TextEn = new string[] 
    {
        "You can move around the dungeon by [ffcc00]swiping[-].\nMovement speed can be adjusted in the [ffcc00]options settings[-].",
        "Your character will execute normal attacks automatically.",
        "You can [ffcc00]tap the magic icons[-] at the bottom of the screen to use magic.",
        "Your magic will recharge after a set amount of time, allowing you to cast it again.",
        "Magic can be charged up to three levels. Higher levels are more powerful and last longer.",
        "Reach the stairs in the very back of the dungeon to finish the area.",
        "OK, let's try getting to the stairs."
    };
    private string[] Tyutoreal2TextEn = new string[] 
    {
        "When you clear an area, you can choose to either proceed to the next floor or return to the surface.",
        "Returning to the surface will allow you [ffcc00]to take home the gold and items[-] that you have collected.",
        "If you choose to proceed to the next floor, your HP will remain the same and you will continue exploring the dungeon on the next floor.",
        "Be careful!\nIf you die, you will [ffcc00]lose all the gold and items[-] you have collected.",
        "Every three floors,\na boss enemy will appear. Defeating the boss will [ffcc00]open up a shortcut[-].",
        "Opening up a shortcut on a floor allows you to start your adventure from that floor in the future.",
        "Try to open more and more of these shortcuts as you proceed with the game."
    };
    private string[] Tyutoreal3TextEn = new string[] 
    {
        "As time passes, treasure boxes result in stored gold and chests.",
        "Stored gold and treasure chests can be recovered at any time.",
        "Be sure not to forget to recover your treasure boxes."
    };
    private string[] Tyutoreal4TextEn = new string[] 
    {
        "The Special Dungeon is played by different rules than normal dungeons.",
        "To enter an Special Dungeon, you must use either a Special Dungeon ticket or pay with gold. ",
        "Special Dungeon tickets can be found in treasure chests in normal dungeons."
    };
    private string[] Tyutoreal5TextEn = new string[] 
    {
        "In the arena, you can compete to see how many monsters you can defeat within the time limit.",
        "Each level of the arena requires that a certain number of monsters be defeated to rise to the next level.",
        "As the level increases, the monsters get stronger and the time limit increases slightly.",
        "Even if you are defeated in the arena, you may still keep all of the treasure that you obtained there."
    };
    private string[] Tyutoreal6TextEn = new string[] 
    {
        "At the blacksmith, you can equip your weapons with materials you've found in the dungeon.",
        "This grants that weapon the benefits of that material.",
        "Each weapon allows a different number of materials.",
        "You can reset the materials on a weapon, but any currently equipped will disappear."
    };
    private string[] Tyutoreal7TextEn = new string[] 
    {
        "You can dig up materials in the mines that enhance your weapons.",
        "Attack the crystals that appear in the mines and destroy them to obtain ores.",
        "Return to the surface with your ores and they will transform into materials.",
        "If you die, the ores you obtained will be lost.",
        "The higher your treasure level, the more material ores will appear.",
        "Note that your treasure level decreases by one each time you collect an ore."
    };
    private string[] Tyutoreal8TextEn = new string[] 
    {
        "The Ultimate Dungeon is the most difficult dungeon.",
        "Every time you clear it, the dungeon becomes more difficult.",
        "Treasure chests don't drop in the Ultimate Dungeon, but power stars drop. These are used to strengthen the player.",
        "Try to get deeper into the Ultimate Dungeon than anyone else to be the world's greatest treasure hunter!"
    };
    private string[] Tyutoreal9TextEn = new string[] 
    {
        "The Sorceress strengthens the player using the power star obtained in the Ultimate Dungeon.",
        "Strengthen the item of your choice to create a character that fits your play style."
    };

    /// <summary>
    /// Opens topic _type at its first page and sets GlobalParam.tyutorealOpenFlg, which stays true
    /// until EndTyutoreal clears it for that topic.
    /// </summary>
    public void ShowTyutoreal(int _type)
		{
            helpFlg = false;
            type = _type;
            NowNum = 0;
            GlobalParam.tyutorealOpenFlg = true;
			// Must run before the page is shown, since it replaces tmpText and eventEndTextNum.
			// For a _type outside 0 to 9 no case matches, so the previous topic's pages and title
			// stay in place.
			GetTyutorealText();
			text.text = tmpText[NowNum];
            butoonEnableFlg = false;
            // Invoke finds the method by its string name, so renaming ButtonEnableFlgOn breaks
            // this call without a compile error.
            Invoke("ButtonEnableFlgOn", 1);
		}

    /// <summary>
    /// Called by name from ShowTyutoreal. Nothing in this class sets the gate back to false except
    /// the next ShowTyutoreal.
    /// </summary>
    public void ButtonEnableFlgOn()
    {
        butoonEnableFlg = true;
    }

    /// <summary>
    /// Handler for the dialog's advance button. Example with topic 0, which has three pages:
    /// presses move NowNum from 0 to 1 and from 1 to 2. The third press makes it 3, equal to
    /// eventEndTextNum, so EndTyutoreal runs instead of reading past the array.
    /// </summary>
    public void TyutorealButton()
		{
        if (butoonEnableFlg)
        {
            // The click sound plays only for accepted presses, in both help and tutorial mode.
            soundControoler.SoundPlay(0);
            if (helpFlg)
            {
                // In help mode paging is left entirely to helpWindow, and NowNum is not touched.
                helpWindow.HelpWindowButton();
            }
            else
            {
                NowNum++;
                // Checked before indexing tmpText, so the last index ever shown is eventEndTextNum
                // - 1.
                if (NowNum == eventEndTextNum)
                {
                    EndTyutoreal();
                }
                else
                {
                    text.text = tmpText[NowNum];
                }
            }
        }
		}

    /// <summary>
    /// Loads title.text and tmpText for the current type. GlobalParam.langage 0 picks Japanese and
    /// every other value picks English.
    /// </summary>
    public void GetTyutorealText()
		{
        switch (type)
			{
            case 0:
				if(GlobalParam.langage==0){
					tmpText = new string[Tyutoreal0TextJP.Length];
					tmpText = Tyutoreal0TextJP;
					title.text = TyutorealTitleTextJp [0];
				}else{
					tmpText = new string[Tyutoreal0TextEn.Length];
					tmpText = Tyutoreal0TextEn;
					title.text = TyutorealTitleTextEn [0];
				}
				break;
			case 1:
				if(GlobalParam.langage==0){
					tmpText = new string[Tyutoreal1TextJP.Length];
					tmpText = Tyutoreal1TextJP;
					title.text = TyutorealTitleTextJp [1];
				}else{
					tmpText = new string[Tyutoreal1TextEn.Length];
					tmpText = Tyutoreal1TextEn;
					title.text = TyutorealTitleTextEn [1];
				}
				break;
			case 2:
				if(GlobalParam.langage==0){
					tmpText = new string[Tyutoreal2TextJP.Length];
					tmpText = Tyutoreal2TextJP;
					title.text = TyutorealTitleTextJp [2];
				}else{
					tmpText = new string[Tyutoreal2TextEn.Length];
					tmpText = Tyutoreal2TextEn;
					title.text = TyutorealTitleTextEn [2];
				}
				break;
			case 3:
				if(GlobalParam.langage==0){
					tmpText = new string[Tyutoreal3TextJP.Length];
					tmpText = Tyutoreal3TextJP;
					title.text = TyutorealTitleTextJp [3];
				}else{
					tmpText = new string[Tyutoreal3TextEn.Length];
					tmpText = Tyutoreal3TextEn;
					title.text = TyutorealTitleTextEn [3];
				}
				break;
			case 4:
				if(GlobalParam.langage==0){
					tmpText = new string[Tyutoreal4TextJP.Length];
					tmpText = Tyutoreal4TextJP;
					title.text = TyutorealTitleTextJp [4];
				}else{
					tmpText = new string[Tyutoreal4TextEn.Length];
					tmpText = Tyutoreal4TextEn;
					title.text = TyutorealTitleTextEn [4];
				}
				break;
			case 5:
				if(GlobalParam.langage==0){
					tmpText = new string[Tyutoreal5TextJP.Length];
					tmpText = Tyutoreal5TextJP;
					title.text = TyutorealTitleTextJp [5];
				}else{
					tmpText = new string[Tyutoreal5TextEn.Length];
					tmpText = Tyutoreal5TextEn;
					title.text = TyutorealTitleTextEn [5];
				}
				break;
			case 6:
				if(GlobalParam.langage==0){
					tmpText = new string[Tyutoreal6TextJP.Length];
					tmpText = Tyutoreal6TextJP;
					title.text = TyutorealTitleTextJp [6];
				}else{
					tmpText = new string[Tyutoreal6TextEn.Length];
					tmpText = Tyutoreal6TextEn;
					title.text = TyutorealTitleTextEn [6];
				}
				break;
			case 7:
				if(GlobalParam.langage==0){
					tmpText = new string[Tyutoreal7TextJP.Length];
					tmpText = Tyutoreal7TextJP;
					title.text = TyutorealTitleTextJp [7];
				}else{
					tmpText = new string[Tyutoreal7TextEn.Length];
					tmpText = Tyutoreal7TextEn;
					title.text = TyutorealTitleTextEn [7];
				}
				break;
			case 8:
				if(GlobalParam.langage==0){
					tmpText = new string[Tyutoreal8TextJP.Length];
					tmpText = Tyutoreal8TextJP;
					title.text = TyutorealTitleTextJp [8];
				}else{
					tmpText = new string[Tyutoreal8TextEn.Length];
					tmpText = Tyutoreal8TextEn;
					title.text = TyutorealTitleTextEn [8];
				}
				break;
			case 9:
				if(GlobalParam.langage==0){
					tmpText = new string[Tyutoreal9TextJP.Length];
					tmpText = Tyutoreal9TextJP;
					title.text = TyutorealTitleTextJp [9];
				}else{
					tmpText = new string[Tyutoreal9TextEn.Length];
					tmpText = Tyutoreal9TextEn;
					title.text = TyutorealTitleTextEn [9];
				}
				break;
			}
            // Taken after the switch, so an unmatched type reuses the length of whatever tmpText
            // already held, and a null tmpText would throw here.
            eventEndTextNum = tmpText.Length;
		}

    /// <summary>
    /// Closes the dialog and runs the topic's follow-up. Each case sets the PlayerPrefs key
    /// TrainingTyutorealFlg plus the topic number to 1 and clears GlobalParam.tyutorealOpenFlg; a
    /// type outside 0 to 9 leaves both untouched. PlayerPrefs.SetInt does not reach disk until
    /// PlayerPrefs.Save or a normal quit.
    /// </summary>
    private void EndTyutoreal()
		{
            // Deactivating its own GameObject does not stop this method; the switch below still
            // runs in the same call.
            gameObject.SetActive(false);
            switch (type)
			{
            case 0:
                PlayerPrefs.SetInt("TrainingTyutorealFlg0", 1);
                    // Topic 0 clears MainWindowOpenFlg, while topics 3, 4, 6 and 9 clear
                    // WindowOpenFlg instead.
                    GlobalParam.MainWindowOpenFlg = false;
                    GlobalParam.tyutorealOpenFlg = false;
				break;
			case 1:
				// Only topic 1 changes GlobalParam.nextStep, setting it to the GAME step.
				GlobalParam.nextStep = GlobalParam.STEP.GAME;
				PlayerPrefs.SetInt("TrainingTyutorealFlg1", 1);
				GlobalParam.tyutorealOpenFlg = false;
				break;
			case 2:
				PlayerPrefs.SetInt("TrainingTyutorealFlg2", 1);
				jugeWindow.SetActive(true);
				// Topic 2 opens jugeWindow, passing 0 as the first argument and StartMissionID + 1
				// as the second.
				jugeWindow.GetComponent<YesNoWindowControoler>().ShowWindow(0,GlobalParam.StartMissionID+1,0);
				GlobalParam.tyutorealOpenFlg = false;
				break;
			case 3:
				PlayerPrefs.SetInt("TrainingTyutorealFlg3", 1);
                    GlobalParam.WindowOpenFlg = false;
                    GlobalParam.tyutorealOpenFlg = false;
				break;
			case 4:
				PlayerPrefs.SetInt("TrainingTyutorealFlg4", 1);
                    GlobalParam.WindowOpenFlg = false;
                    GlobalParam.tyutorealOpenFlg = false;
				break;
			case 5:
				yesNoWindow.SetActive(true);
				// Topics 5, 7 and 8 open yesNoWindow, passing 3, 7 and 8 as the first argument of
				// ShowWindow. These branches leave WindowOpenFlg as it is.
				yesNoWindow.GetComponent<YesNoWindowControoler>().ShowWindow(3,0,0);
				PlayerPrefs.SetInt("TrainingTyutorealFlg5", 1);
				GlobalParam.tyutorealOpenFlg = false;
				break;
			case 6:
				// Topic 6 only activates blackSmis and calls nothing on it.
				blackSmis.SetActive(true);
				PlayerPrefs.SetInt("TrainingTyutorealFlg6", 1);
				GlobalParam.tyutorealOpenFlg = false;
                    GlobalParam.WindowOpenFlg = false;
				break;
			case 7:
				yesNoWindow.SetActive(true);
				yesNoWindow.GetComponent<YesNoWindowControoler>().ShowWindow(7,0,0);
				PlayerPrefs.SetInt("TrainingTyutorealFlg7", 1);
				GlobalParam.tyutorealOpenFlg = false;
				break;
			case 8:
				yesNoWindow.SetActive(true);
				yesNoWindow.GetComponent<YesNoWindowControoler>().ShowWindow(8,0,0);
				PlayerPrefs.SetInt("TrainingTyutorealFlg8", 1);
				GlobalParam.tyutorealOpenFlg = false;
				break;
			case 9:
				powerUpWindow.SetActive(true);
                    // Called after SetActive(true), so the window's object is already active when
                    // InstancePlate runs.
                    powerUpWindow.GetComponent<PowerUpWindow>().InstancePlate();
				PlayerPrefs.SetInt("TrainingTyutorealFlg9", 1);
                    GlobalParam.tyutorealOpenFlg = false;
                    GlobalParam.WindowOpenFlg = false;
				break;
			}
		}

		//TownMenuのボタンを押せなくする
		public void AnenableMenuButton(){
				for(int i=0;i<menuButton.Length;i++){
						menuButton[i].enabled = false;
						menuButton[i].defaultColor = buttonColor[1];
						menuButtonLabel[i].color = buttonColor[1];
				}
		}
		//TownMenuのボタンを押せるようにする
		private void EnableMenuButton(){
				for(int i=0;i<menuButton.Length;i++){
						menuButton[i].enabled = true;
						menuButton[i].defaultColor = buttonColor[0];
						menuButtonLabel[i].color = buttonColor[0];
				}
		}
		public UIButton[] menuButton;
		public UILabel[] menuButtonLabel;
		/// <summary>
		/// Index 0 is the enabled colour and index 1 the disabled colour, each applied to both a
		/// button's default colour and its label.
		/// </summary>
		public Color[] buttonColor;

		/// <summary>
		/// Targets opened by EndTyutoreal for topic 2, topics 5, 7 and 8, topic 6 and topic 9. Each
		/// must be assigned, or that topic's branch throws.
		/// </summary>
		public GameObject jugeWindow;
		public SoundController soundControoler;
		public GameObject yesNoWindow;
		public GameObject blackSmis;
		public GameObject powerUpWindow;
}
