using UnityEngine;

/// <summary>
/// プレイヤーと敵のHP、攻撃、死亡
/// </summary>
public class CharacterControoler : MonoBehaviour {
	public GameControoler gameControoler;
	public bool playerFlg;
	public bool bossFlg;
	public int enemyID;
	public int HP;

	//弾
	public GameObject bulletGrupe;
	public float shotInterval = 1.0f;
	public float shotMoveSpeed = 3.0f;
	public float shotMaxDistance = 6.0f;
	public int shotEffectType;

	//ドロップ
	public GameObject torejyarBoxPrefab;
	public GameObject cristalPrefab;

	private float shotTime;
	private bool bossStartFlg;
	private bool deadFlg;

	void Start () {
		if(playerFlg){
			//次のフロアはHPを引き継ぐ（0は全快）
			HP = GlobalParam.PlayerHP > 0 ? GlobalParam.PlayerHP : GlobalParam.PlayerMaxHP;
		}else{
			// EnemyDatas columns: 0 is HP, 1 gold, 2 shot power.
			HP = EnemyData.EnemyDatas[enemyID,0];
			// Each enemy counts itself at Start, and DeadDo takes it off again.
			GlobalParam.enemyAliveNum++;
		}
	}

	void Update () {
		// Outside the GAME step the shot timer and the boss check pause.
		if(GlobalParam.nowStep != GlobalParam.STEP.GAME)
			return;

		//ボスが画面に入ったらボス戦
		if(bossFlg && !bossStartFlg && transform.position.y <= GlobalParam.maxY){
			bossStartFlg = true;
			GlobalParam.bossBattleFlg = true;
		}

		if(bulletGrupe != null){
			shotTime += Time.deltaTime;
			if(shotTime >= shotInterval){
				// Reset to 0, so leftover time is dropped. With a 3 s interval and 0.1 s frames, a
				// shot comes every 3.0 to 3.1 s.
				shotTime = 0;
				Shot();
			}
		}
	}

	//自分の当たり判定の外から撃つ（プレイヤーは上、敵は下）
	void Shot () {
		BoxCollider box = GetComponentInChildren<BoxCollider>();
		float side = playerFlg ? 1 : -1;
		// The offset is half the box height plus 0.3. A 0.3 box at scale 1 fires from 0.45 above
		// the player or 0.45 below an enemy.
		Vector3 pos = box.transform.position + new Vector3(0, side * (box.size.y * box.transform.localScale.y * 0.5f + 0.3f), 0);
		GameObject obj = Instantiate(bulletGrupe, pos, bulletGrupe.transform.rotation);
		BulletGrupeControoler grupe = obj.GetComponent<BulletGrupeControoler>();
		grupe.playerFlg = playerFlg;
		grupe.moveSpeed = shotMoveSpeed;
		grupe.maxDistance = shotMaxDistance;
		if(playerFlg){
			grupe.koukaNum = ItemData.ItemDatas[GlobalParam.PlayerShotBaseID,3];
		}else{
			grupe.koukaNum = EnemyData.EnemyDatas[enemyID,2];
		}
		grupe.gameContooler = gameControoler;
		grupe.effectType = shotEffectType;
	}

	public void SetDamage(int damage, int type, Vector3 pos){
		if(deadFlg)
			return;
		// type indexes battleView.effect. The effect plays even for 0 damage and is removed after
		// 1 s.
		GameObject effectObj = gameControoler.battleView.effect[type];
		GameObject exploImage = Instantiate(effectObj, pos, effectObj.transform.rotation);
		Destroy(exploImage, 1.0f);
		HP -= damage;
		if(HP <= 0){
			// HP is clamped at 0, and a saved 0 reads as full HP at the next Start.
			HP = 0;
			DeadDo();
		}
		if(playerFlg){
			GlobalParam.PlayerHP = HP;
		}
	}

	public void HpHeal(int n){
		// Capped at PlayerMaxHP, and the result is saved to PlayerHP.
		HP += n;
		if(HP > GlobalParam.PlayerMaxHP){
			HP = GlobalParam.PlayerMaxHP;
		}
		GlobalParam.PlayerHP = HP;
	}

	public void DeadDo(){
		// deadFlg ignores repeat calls, such as DropDead's delayed call after a hit has already
		// killed.
		if(deadFlg)
			return;
		deadFlg = true;
		if(playerFlg){
			//闘技場以外は獲得物を失う
			if(!GlobalParam.areanaFlg){
				GlobalParam.getGold = 0;
				GlobalParam.getTorejyarBox1 = 0;
				GlobalParam.getTorejyarBox2 = 0;
				GlobalParam.getTorejyarBox3 = 0;
			}
			GlobalParam.nextStep = GlobalParam.STEP.GAMEOVER;
			Application.LoadLevel("Result");
		}else{
			GlobalParam.enemyAliveNum--;
			GlobalParam.getGold += EnemyData.EnemyDatas[enemyID,1];
			GlobalParam.torejyarLevel++;
			//倒すほど宝箱が出やすい
			if(Random.Range(0, 100) < GlobalParam.torejyarLevel * 5 + GlobalParam.wetherDropBunas){
				DropTorejyar();
			}
			if(bossFlg && GlobalParam.bossBattleFlg){
				GlobalParam.bossBattleFlg = false;
			}
			Destroy(gameObject);
		}
	}

	void DropTorejyar(){
		int rand = Random.Range(0, 100);
		int rearty = 0;
		// 0 to 4 gives rarity 2 (5%), 5 to 24 rarity 1 (20%), and the rest rarity 0 (75%).
		if(rand < 5){
			rearty = 2;
		}else if(rand < 25){
			rearty = 1;
		}
		// The material dungeon drops a crystal instead of a chest.
		if(GlobalParam.materialDansionFlg){
			GameObject cristal = Instantiate(cristalPrefab, transform.position, cristalPrefab.transform.rotation);
			cristal.GetComponent<CristalObj>().InstanceTrejyrBox(rearty);
		}else{
			GameObject box = Instantiate(torejyarBoxPrefab, transform.position, torejyarBoxPrefab.transform.rotation);
			box.GetComponent<TorejyarBox>().dropRearity = rearty;
		}
	}

	public void DropDead(GameObject other){
		GetComponent<ScorpController>().DropDead(other);
		// Death follows 0.2 s after ScorpController handles the fall.
		Invoke("DeadDo", 0.2f);
	}
}
