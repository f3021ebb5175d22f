/*
 * Moves the camera only during GlobalParam.STEP.GAME. When materialDansionFlg or
 * altimateDansionFlg is set, it follows the player along x outside a dead zone and also scrolls up
 * unless bossBattleFlg is set. Otherwise it scrolls up while distance exceeds finalDistance.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {
	
	public Transform player;

	private float moveSpeedNormal;

	private Transform _transForm;

	private float cameraMovePosX = 1.0f;


	void Start () {
		// PlayerPrefs returns 0 when the key is absent, and then the camera never moves along x.
		moveSpeedNormal = PlayerPrefs.GetFloat("MoveSpeed");
		this._transForm = this.GetComponent<Transform>();
	}

	void Update () {
		if(GlobalParam.nowStep != GlobalParam.STEP.GAME)
			return;

		if(GlobalParam.materialDansionFlg || GlobalParam.altimateDansionFlg){
			if(player != null){
				float nowDistance = player.position.x - _transForm.position.x;
				float cameraMovePosXTemp = _transForm.position.x;
				// Example: with moveSpeedNormal 4 and the player 1.5 to the right, the camera
				// steps 1 unit right. The step is per frame and is not scaled by deltaTime.
				if(nowDistance > cameraMovePosX){
					cameraMovePosXTemp = _transForm.position.x + moveSpeedNormal * 0.25f;
				}else if(nowDistance < cameraMovePosX * -1){
					cameraMovePosXTemp = _transForm.position.x - moveSpeedNormal * 0.25f;
				}

				if(GlobalParam.bossBattleFlg){
					this.transform.position = new Vector3(cameraMovePosXTemp,_transForm.position.y,_transForm.position.z);
				}else{
					this.transform.position = new Vector3(cameraMovePosXTemp,_transForm.position.y + GlobalParam.nomalMoveSpeed * Time.deltaTime,_transForm.position.z);
				}
			}
		}else{
			if(GlobalParam.distance > GlobalParam.finalDistance){
				if(player != null)
					_transForm.Translate(0,GlobalParam.nomalMoveSpeed * Time.deltaTime,0);
			}
		}
	}
}
