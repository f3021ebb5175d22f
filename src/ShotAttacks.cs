using UnityEngine;

public class ShotAttacks : MonoBehaviour {
	public int shotType = -1;
	public bool playerFlg;
	public float moveSpeed;
	public float maxDistance;
	public int koukaNum;
	public GameControoler gameControoler;
	public int itemKind;
	public int normalWeponSpecialEff;
	public int effectType;
	public bool hormingStanbyFlg;
	public bool wideType;
	//貫通
	public bool penetrationFlg;
	private float moveDistance;

	void Update () {
		float move = moveSpeed * Time.deltaTime;
		//プレイヤーは上、敵は下へ
		transform.position = transform.position + new Vector3(0, playerFlg ? move : -move, 0);
		moveDistance += move;
		if(moveDistance > maxDistance){
			Destroy(gameObject);
		}
	}

	public void DestroyCheck(){
		if(!penetrationFlg){
			Destroy(gameObject);
		}
	}
}
