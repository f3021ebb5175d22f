/*
 * Runs the end-of-mission result screen. Start banks the earned gold, then either spawns award
 * stars or spawns treasure boxes and opens them one by one, and schedules when the home button
 * unlocks. Update counts the gold label up to the earned amount. The item, skill, material and SP
 * plates set the shared WindowOpenFlg, which blocks BackToHome until it is cleared. BackToHome
 * fades out, advances the interstitial ad counter and loads the Home scene.
 */
using UnityEngine;

public class ResultControoler : MonoBehaviour {
	//グリッド
	public	GameObject		grid;
	//宝箱プレハブ
	public	GameObject		torejyarBox;
	//獲得金
	public	UILabel			goldLabel;
	//サウンドコントローラー
	public	SoundController	soundControoler;
	//表彰カウンター

	public	GameObject[]	starObj;
	//宝箱のオープンカウント
	private	int				openCount;
	//生成カウント
	private	int				instanceCount;
	//生成された宝箱
	private	TorejyarBoxSprite[]		torejyar;
	//取得アイテム表示用プレート
	public	GameObject	itemPlate;
	//取得アイテム表示用プレート
	public	GameObject	skillPlate;
	//取得アイテム表示用プレート
	public	GameObject	materialPlate;
	//バックフィードプレハブ
	public	GameObject	backFeed;
	//体力の表示用
	private	int	tmpHP;
	//リザルトボタンが動くようになったらフラグを立てる
	public	bool	resultButtonFlg;
	//取得SPアイテム表示用プレート
	public	GameObject	SPItemPlate;	
	void	Start () {
		// tmpHP starts at zero, so the label begins at zero and Update counts it toward getGold.
		goldLabel.text = "0";

		//カジノはゴールドが獲得量の1%になる
		if(GlobalParam.areanaFlg || GlobalParam.materialDansionFlg){
			// This cut happens before the gold is added and saved, so the reduced amount is both
			// the one banked and the one the counter climbs to.
			GlobalParam.getGold	= (int)(GlobalParam.getGold*0.01f);
		}

		//お金を足す
		GlobalParam.haveGold += GlobalParam.getGold;

		//所持金を保存
		PlayerPrefs.SetString("HaveGold",GlobalParam.haveGold.ToString());

		//表彰モード
		if(GlobalParam.altimateDansionFlg){
			GenerateStar();
			int	tmpBox	=GlobalParam.getTorejyarBox1	+ GlobalParam.getTorejyarBox2 + GlobalParam.getTorejyarBox3;
			// The delay matches the star spawns, which come 0.2 s apart, plus 0.5 s. Box3 counts
			// toward this delay, though GenerateStar makes no star for it.
			Invoke( "ResultButtonFlg" , (tmpBox *0.2f+0.5f)  );
		}else{
			GenerateTorejyarBox();
			// Opening starts 2 s after the boxes spawn, and the unlock delay below is worked out
			// from that start.
			Invoke("OpenTorejyar" , 2.0f);
			int	tmpBox	=GlobalParam.getTorejyarBox1	+ GlobalParam.getTorejyarBox2 + GlobalParam.getTorejyarBox3;
			// The button unlocks after 0.7s per box plus 0.5s, and no sooner than 0.5s after the
			// last box opens. For 3 boxes that is 3.5s, as the last box opens at 3.0s.
			Invoke( "ResultButtonFlg" , (tmpBox > 0 ? Mathf.Max(tmpBox *0.7f, tmpBox *0.5f+1.5f) : 0)+0.5f  );


			
		}
		//サウンド
		soundControoler.CallBGMStop();
	}

	void	Update(){
		// This runs each frame only until the displayed value equals getGold.
		if(tmpHP != GlobalParam.getGold)	GoldCounter();
	}

	//宝箱生成ファンクション
	private void	GenerateTorejyarBox(){
		// Each count spawns that many boxes with rarity 0, 1 or 2. Enabling UIGrid afterwards lets
		// it lay out the new children.
		if(GlobalParam.getTorejyarBox1 > 0){
			for(int i=0; i<GlobalParam.getTorejyarBox1 ; i++){
				InstanceTorejyarBox(0);
			}
		}
		if(GlobalParam.getTorejyarBox2 > 0){
			for(int i=0; i<GlobalParam.getTorejyarBox2 ; i++){
				InstanceTorejyarBox(1);
			}
		}	
		if(GlobalParam.getTorejyarBox3 > 0){
			for(int i=0; i<GlobalParam.getTorejyarBox3 ; i++){
				InstanceTorejyarBox(2);
			}
		}

		grid.GetComponent<UIGrid>().enabled = true;



	}
	private void	GenerateStar(){
		// repeatSave carries across both loops, so big stars come after small ones. With two box1
		// and one box2, stars appear at 0, 0.2 and 0.4 s.
		int	repeatSave	=0;

		if(GlobalParam.getTorejyarBox1 > 0){
			for(int i=0; i<GlobalParam.getTorejyarBox1 ; i++){
				Invoke("InstanceStar",0.2f*repeatSave);
				repeatSave ++;
			}
			
		}
		if(GlobalParam.getTorejyarBox2 > 0){
			for(int i=0; i<GlobalParam.getTorejyarBox2 ; i++){
				Invoke("InstanceBigStar",0.2f*repeatSave);
				repeatSave ++;
			}
		}	

	}






	/// <summary>
	/// The parent is set before the scale is reset, because assigning transform.parent keeps world
	/// scale and can leave localScale changed.
	/// </summary>
	private void	InstanceTorejyarBox(int rearty){
		GameObject	tmpObj	= Instantiate(torejyarBox);
		tmpObj.transform.parent	= grid.transform;
		tmpObj.transform.localScale	= new Vector3(1,1,1);
		tmpObj.GetComponent<TorejyarBoxSprite>().dropRearity = rearty;
		tmpObj.GetComponent<TorejyarBoxSprite>().areaNum	 = GlobalParam.missionID/GlobalParam.areaBetweem;
		tmpObj.GetComponent<TorejyarBoxSprite>().resultControoler = this;
		tmpObj.GetComponent<TorejyarBoxSprite>().StartMissionID	  = GlobalParam.StartMissionID;
		tmpObj.GetComponent<TorejyarBoxSprite>().soundControoler  = soundControoler;
	}

	private void	InstanceStar(){
		GameObject	tmpObj	= Instantiate(starObj[0]);
		tmpObj.transform.parent	= grid.transform;
		tmpObj.transform.localScale	= new Vector3(1,1,1);
		// Re-enabling the grid on every spawn lays the stars out again as each one arrives.
		grid.GetComponent<UIGrid>().enabled = true;
		tmpObj.GetComponent<PowerStar>().resultControoler	= this;
		soundControoler.SoundPlay(18);
	}

	private void	InstanceBigStar(){
		GameObject	tmpObj	= Instantiate(starObj[1]);
		tmpObj.transform.parent	= grid.transform;
		tmpObj.transform.localScale	= new Vector3(1,1,1);
		grid.GetComponent<UIGrid>().enabled = true;
		tmpObj.GetComponent<PowerStar>().resultControoler	= this;
		soundControoler.SoundPlay(18);
	}
	private void	OpenTorejyar(){
		// Boxes are collected when opening starts, and each open is scheduled 0.5 s after the
		// previous one, starting at 0 s.
		torejyar = grid.GetComponentsInChildren<TorejyarBoxSprite>();
		for(int i=0 ; i<torejyar.Length ; i++){
			Invoke("GetItem", 0.5f*instanceCount);
			instanceCount++;
		}
	}

	//生成したトレジャーボックスをオープン
	private void	GetItem(){
		// openCount advances once per call, so the scheduled calls open the collected boxes in
		// array order.
		torejyar[openCount].InstanceTrejyrBox(false,false);
		openCount++;
	}
	//アイテム表示用表示プレートを出す
	public void ShowItemPlate(int itemIndex){
		itemPlate.SetActive(true);
		itemPlate.GetComponent<ItemPlate>().InstancePlate(itemIndex,false,1,-1,0);
		// While this flag is set BackToHome does nothing; CloseSPItemPlate is the only method here
		// that clears it.
		GlobalParam.WindowOpenFlg = true;
	}
	//スキル表示用表示プレートを出す
	public void ShowSkillPlate(int skillIndex){
		skillPlate.SetActive(true);
		skillPlate.GetComponent<SkillListPlate>().InstancePlate(skillIndex,-1,-1);
		GlobalParam.WindowOpenFlg = true;
	}

	//素材表示用プレートを出す
	public void ShowMaterialPlate(int materialIndex){
		materialPlate.SetActive(true);
		materialPlate.GetComponent<MaterialPlate>().InstancePlate(materialIndex,-1,-1);		
		GlobalParam.WindowOpenFlg = true;
	}

	public void BackToHome(){
		// resultButtonFlg is cleared straight away so a second tap cannot schedule another scene
		// change.
		if(resultButtonFlg && !GlobalParam.WindowOpenFlg){
			soundControoler.SoundPlay(0);
			backFeed.SetActive(true);
			GameObject	tmpSoundObj = GameObject.FindWithTag("BGMObj");
			Destroy(tmpSoundObj);
			Invoke("ChageSean" , 1.2f);
			resultButtonFlg = false;
			InterStatiol();
		}
	}

	//インタースティシャル
	public void InterStatiol(){
		int	viewCount	= 5;
		int	ADCount		= 0;

		// The count is kept in PlayerPrefs across sessions. With viewCount at 5, the ad shows on
		// the fifth return home, or on the first later return when an ad is ready, and the count
		// then restarts from zero.
		if(PlayerPrefs.HasKey("ADCount")){
			ADCount	=   PlayerPrefs.GetInt("ADCount");
		}
		ADCount	++;
		if(GoogleMobileAd.IsInterstitialReady && ADCount	>= viewCount){
			GoogleMobileAd.ShowInterstitialAd();
			ADCount	=	0;
		}
		PlayerPrefs.SetInt("ADCount",ADCount);
	}
	private void ChageSean(){
		Application.LoadLevel("Home");
	}

	private void	GoldCounter(){
		// The step shrinks with the gap and never exceeds it, so the label never overshoots. A gap
		// of 1234 closes with one step of 500, thirteen of 50, fifteen of 5 and nine of 1, which
		// takes 38 frames. A negative gap counts down the same way.
		int	tmpCount	= (GlobalParam.getGold-tmpHP);
		if(tmpCount > 0){
			if(tmpCount < 10)  {
				tmpHP++;
			}else if(tmpCount < 100){
				tmpHP += 5;
			}else if(tmpCount < 1000){
				tmpHP += 50;
			}else if(tmpCount < 10000){
				tmpHP += 500;
			}else{
				tmpHP += 5000;
			}
		}else if(tmpCount < 0){
			if(tmpCount > -10)  {
				tmpHP--;
			}else if(tmpCount > -100){
				tmpHP -= 5;
			}else if(tmpCount > -1000){
				tmpHP -= 50;
			}else if(tmpCount > -10000){
				tmpHP -= 500;
			}else{
				tmpHP -= 5000;
			}		
		}
		// The tick sound plays on every frame of counting.
		soundControoler.SoundPlay(1);
		goldLabel.text	= tmpHP.ToString();
	}



	//リザルトのボタンが表示されたらボタンを出すようにする
	private	void	ResultButtonFlg(){
		resultButtonFlg = true;

		if(GlobalParam.altimateDansionFlg){

		// Stars are banked only when the button unlocks: each box1 adds 1 and each box2 adds 10 to
		// the saved HaveStar total.
		int	tmpStar = GlobalParam.getTorejyarBox1 + GlobalParam.getTorejyarBox2*10 + PlayerPrefs.GetInt("HaveStar");
		PlayerPrefs.SetInt("HaveStar" ,tmpStar);
		}
	}

	public	void	ShowSPItemPlate(){
		SPItemPlate.SetActive(true);
		GlobalParam.WindowOpenFlg = true;
	}

	public	void	CloseSPItemPlate(){
		SPItemPlate.SetActive(false);
		GlobalParam.WindowOpenFlg = false;
	}

}
