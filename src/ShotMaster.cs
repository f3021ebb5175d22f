using UnityEngine;

public class ShotMaster {

	//敵味方が違う時だけダメージ
	public static void ShotEffectDo(GameObject shot, int koukaNum, GameObject target, int effectType){
		CharacterControoler chara = target.GetComponent<CharacterControoler>();
		if(shot.GetComponent<ShotAttacks>().playerFlg != chara.playerFlg){
			chara.SetDamage(koukaNum, effectType, shot.transform.position);
		}
	}
}
