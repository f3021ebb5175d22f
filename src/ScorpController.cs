/*
 * Moves the player by touch swipes inside area bounds read from GlobalParam. It pushes the
 * vertical bounds forward with the scroll, so the allowed area travels with the run. DropDead
 * switches Update into a death animation that slides along a fixed angle while shrinking. After
 * the first touch, lifting every finger can drop time to 10% speed when slow mode is saved as on.
 */
using UnityEngine;

public class ScorpController : MonoBehaviour {
	public	float	moveSpeedNormal;
	public	Transform	target;		//	子供のオブジェクトの位置情報
	public	Transform	childorennObj;//	子供のオブジェクト

	private	Vector3	targetPos;		//	画面をスワイプで移動する方向
	private	float	maxX;
	private	float	minX;



	public	Vector2	speed	= new Vector2(1, 1);
	
	//ドロップしてるかフラグ

	private	bool	dropFlg;
	private	float	tmpDistance;
	private	int		slowModeFlg;
	private	bool	farstTachFlg;
	public	GameObject	slowMode;

	private	Vector2	Position;



	void	Start () {
		minX	= GlobalParam.areaSize[0];
		maxX	= GlobalParam.areaSize[1];

		// areaSize holds min X, max X, min Y and max Y. The Y limits live in GlobalParam because
		// Update shifts them as the screen scrolls.
		GlobalParam.minY = GlobalParam.areaSize[2];
		GlobalParam.maxY = GlobalParam.areaSize[3];
		moveSpeedNormal	= PlayerPrefs.GetFloat("MoveSpeed");
		slowModeFlg		= PlayerPrefs.GetInt("SlowMode");
	}
	
	void Update () {

		//止めるモード
		if(GlobalParam.nowStep == GlobalParam.STEP.GAME) {

			//ドロップ死モード
			if(dropFlg){
				Position = transform.position;
 
		        // Each frame steps the position by speed along the angle set in DropDead, and the
		        // scale shrinks by 0.1 per frame with z fixed at 0.1.
		        Position.x += speed.x * Mathf.Cos(rad);
		        Position.y += speed.y * Mathf.Sin(rad);

		        transform.position = Position;
		        gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x - 0.1f,gameObject.transform.localScale.y - 0.1f,0.1f);
			}else{



				if (0 < Input.touchCount){
					

					farstTachFlg	=	true;

					// Any touch cancels slow mode and restores normal time.
					if(Time.timeScale < 1){
						Time.timeScale	= 1.0f;
						slowMode.SetActive(false);
					}

					if(Input.touchCount == 1) {
						if (Input.GetTouch(0).phase == TouchPhase.Moved) {	// スワイプ中に座標取得
							// The move equals the finger's delta for this frame times 0.1 times
							// the saved speed; a 20-pixel swipe at speed 2 gives 4 units.
							targetPos.x = Input.GetTouch(0).deltaPosition.x * 0.1f*moveSpeedNormal;
							targetPos.y = Input.GetTouch(0).deltaPosition.y * 0.1f*moveSpeedNormal;
						}
					}else{	// 2点な場合
	
						if(Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved) {	// スワイプ中に座標取得
							// With two fingers, the one with the larger horizontal movement,
							// compared by squares, steers.
							if(Input.GetTouch(0).deltaPosition.x*Input.GetTouch(0).deltaPosition.x  > Input.GetTouch(1).deltaPosition.x*Input.GetTouch(1).deltaPosition.x){
								targetPos.x = Input.GetTouch(0).deltaPosition.x * 0.1f*moveSpeedNormal;
								targetPos.y = Input.GetTouch(0).deltaPosition.y * 0.1f*moveSpeedNormal;

							}else{
								targetPos.x = Input.GetTouch(1).deltaPosition.x * 0.1f*moveSpeedNormal;
								targetPos.y = Input.GetTouch(1).deltaPosition.y * 0.1f*moveSpeedNormal;
							}

						}					

					}
				}else if(farstTachFlg && slowModeFlg ==1 && Time.timeScale == 1){
					// Slow mode starts only after a first touch, only when the saved setting is 1,
					// and only from normal speed.
					Time.timeScale	= 0.1f;
					slowMode.SetActive(true);
				}



				//ゲーム中だけ縦移動制限
				if(GlobalParam.distance > 1.0f && ! GlobalParam.areanaFlg){
					// While distance exceeds 1 outside arena mode, the scroll step is added to
					// targetPos.y and to both Y limits, so the player and its allowed band advance
					// together.
					targetPos.y	+= GlobalParam.nomalMoveSpeed*(Time.deltaTime);
					GlobalParam.maxY	+= GlobalParam.nomalMoveSpeed*(Time.deltaTime);
					GlobalParam.minY	= GlobalParam.minY +  GlobalParam.nomalMoveSpeed*(Time.deltaTime);
				}

				CharacterController cr	= GetComponent<CharacterController>();		// キャラクターコントローラーをゲット
				cr.Move(new Vector3 (targetPos.x, targetPos.y, 0));							// 画面をスワイプした方向へキャラクターを動かす
	
				//移動制限
				if(target.position.x	>maxX) 	            target.position =  new Vector3(maxX,target.position.y,target.position.z);
				else if(target.position.x	< minX)         target.position =  new Vector3(minX,target.position.y,target.position.z);
				// Clamping acts on target after the move, one axis at a time.
				if(target.position.y	>GlobalParam.maxY) 	target.position =  new Vector3(target.position.x,GlobalParam.maxY,target.position.z);
				else if(target.position.y	<GlobalParam.minY) 	target.position =  new Vector3(target.position.x,GlobalParam.minY,target.position.z);

				//移動量をリセット
				targetPos.x	= 0;
				// Zeroing the offsets means the player moves only on frames that report a swipe.
				targetPos.y	= 0;
				//シェーダーを書くために子供のオブジェクトをこちらカメラにあわせて移動させる
				childorennObj.position  = target.position;

			}
		}else{

			// Outside the GAME step, the child rigidbody's velocity is zeroed every frame.
			GetComponentInChildren<Rigidbody>().velocity	= Vector3.zero;
		}
	}
	//ドロップで死ぬ演出
	private	float	rad;

	public	void	DropDead(	GameObject	other){
		 // rad is the angle in radians from this object toward other.
		 rad = Mathf.Atan2(other.transform.position.y - transform.position.y,
                                         other.transform.position.x - transform.position.x );
		dropFlg	= true;
	}

}
