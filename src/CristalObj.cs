/*
 * Pickup whose rarity picks its sprite; it rises, expires after 8 seconds, and when collected
 * raises a rarity counter in GlobalParam.
 */
using UnityEngine;

/// <summary>
/// トレジャーボックス
/// </summary>
public class CristalObj : MonoBehaviour 
{
	public int dropRearity = 0;
	public GameObject hideEff = null;
	public Sprite[] torejyarSprite = null;
	private float getTime = 0.0f;
	public bool torejyarBoxMoveFlg = false;
	private float moveSpeed = 4.0f;

	//パラメータが入ってこないことがあるのでStart以外でレアリティだけでも突っ込むように
	public void InstanceTrejyrBox( int rearty )
	{
		dropRearity = rearty;
		GetComponent<SpriteRenderer>().sprite = torejyarSprite[dropRearity];

		GetComponent<TweenPosition>().from = transform.position;
		GetComponent<TweenPosition>().to = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
		GetComponent<TweenPosition>().PlayForward();
		Destroy(gameObject, 8.0f);
	}

	public void GetTorejyar()
	{
		torejyarBoxMoveFlg = true;
		GetComponent<TweenScale>().enabled = true;
		GameObject effCopyObj = Instantiate(hideEff, gameObject.transform.position, hideEff.transform.rotation);
		// Only rarities 0, 1 and 2 raise a counter.
		switch(dropRearity)
		{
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
		// torejyarLevel drops by one per pickup, never below zero.
		if (GlobalParam.torejyarLevel > 0)
		{
			GlobalParam.torejyarLevel--;
		}
		Destroy(gameObject, 0.5f);
	}
}
