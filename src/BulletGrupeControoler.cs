/*
 * Copies one set of shot settings from this group into every ShotAttacks entry at Start. It then
 * adjusts each shot's rotation tween, collider or scale according to column 16 of the ItemData row
 * for GlobalParam.PlayerShotBaseID, and destroys the group object three seconds later.
 */
using UnityEngine;

public class BulletGrupeControoler : MonoBehaviour {
	public ShotAttacks[] shotAttacks;

	public float moveSpeed;

	public float maxDistance;

	public bool playerFlg;

	public int koukaNum;

	public GameControoler gameContooler;

	public int effectType;

	public int itemKind;

	public int normalWeponSpecialEff;

	public int shotType = -1;

	private Vector3 boxColliderSize = new Vector3 (0.12f, 0.21f, 0.2f);
	void Start () {

		for(int i = 0;i<this.shotAttacks.Length;i++){
			this.shotAttacks[i].shotType = this.shotType;
			this.shotAttacks[i].playerFlg = this.playerFlg;
			this.shotAttacks[i].moveSpeed = this.moveSpeed;
			this.shotAttacks[i].maxDistance = this.maxDistance;
			this.shotAttacks[i].koukaNum = this.koukaNum;
			this.shotAttacks[i].gameControoler = this.gameContooler;
			this.shotAttacks[i].effectType = this.effectType;
			this.shotAttacks[i].itemKind =  this.itemKind;
			this.shotAttacks[i].normalWeponSpecialEff = this.normalWeponSpecialEff;


			// The same player shot ID is read for every entry. Cases 0 and 2 enable a child
			// TweenRotation; cases 1 and 3 set the BoxCollider to boxColliderSize, and case 3 also
			// enlarges the scale. Any other value leaves the shot as it is.
			switch (ItemData.ItemDatas[GlobalParam.PlayerShotBaseID,16]){
			case 0:
				shotAttacks[i].gameObject.GetComponentInChildren<TweenRotation>().enabled = true;
				break;
			case 1:
				shotAttacks[i].gameObject.GetComponent<BoxCollider>().size = boxColliderSize;
				break;
			case 2:
				shotAttacks[i].gameObject.GetComponentInChildren<TweenRotation>().enabled = true;
				break;
			case 3:
				shotAttacks[i].gameObject.GetComponent<BoxCollider>().size = boxColliderSize;
				shotAttacks[i].gameObject.transform.localScale = new Vector3(1.75f,2.2f,1.5f);
				break;
			}
		}
		// The delay of 3 seconds runs however far the shots have moved.
		Destroy(this.gameObject,3);
	}
}
