/*
 * Moves any object tagged Player that enters this 2D trigger to teleportPoint's position and
 * ignores every other object.
 */
using UnityEngine;

public class DemoStairs : MonoBehaviour {
	/// <summary>
	/// ワープ先
	/// </summary>
	public GameObject teleportPoint;

	void OnTriggerEnter2D(Collider2D other)
	{
		//プレイヤーではない場合帰る
		if(other.gameObject.tag != "Player"){
			return;
		}

		//プレイヤーをワープさせる
		other.transform.position = teleportPoint.transform.position;
	}


}
