/*
 * Scrolls this object down at the global normal speed each frame while distance exceeds
 * finalDistance, using CharacterController.Move when flagged so collisions apply, and plain
 * Translate otherwise.
 */
using UnityEngine;

public class ObjMove : MonoBehaviour {
	public	bool	charactorControolerFlg;
	void	Update(){
		if(GlobalParam.distance > GlobalParam.finalDistance){
			if(charactorControolerFlg){
				CharacterController enemyMove = GetComponent<CharacterController>();
				enemyMove.Move(new Vector3(0, GlobalParam.nomalMoveSpeed*Time.deltaTime*-1,0));
			}else{
				gameObject.transform.Translate(0, GlobalParam.nomalMoveSpeed*Time.deltaTime*-1,0);
			}
		}	
	}
}
