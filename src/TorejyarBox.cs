using UnityEngine;

/// <summary>
/// ダンジョンで落ちる宝箱
/// </summary>
public class TorejyarBox : MonoBehaviour {
	public int dropRearity = 0;
	public bool torejyarBoxMoveFlg = false;

	public void GetTorejyar(){
		torejyarBoxMoveFlg = true;
		switch(dropRearity){
		case 0:
			GlobalParam.getTorejyarBox1++;
			break;
		case 1:
			GlobalParam.getTorejyarBox2++;
			break;
		case 2:
			GlobalParam.getTorejyarBox3++;
			break;
		}
		if(GlobalParam.torejyarLevel > 0){
			GlobalParam.torejyarLevel--;
		}
		Destroy(gameObject);
	}
}
