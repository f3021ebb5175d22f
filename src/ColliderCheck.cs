/*
 * Reacts to trigger contacts on this collider, testing cases in a fixed order so only the first
 * match runs: shots, layer 13 objects, heal items, treasure boxes, crystals, then the Spike tag.
 * charactorControoler must be assigned first.
 */
using UnityEngine;

public class ColliderCheck : MonoBehaviour
{
	public CharacterControoler charactorControoler = null;
	public ScorpController scorpControoler = null;

	
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.GetComponent<ShotAttacks>() != null)
		{
			// Outside the GAME step, any touching shot is removed with no effect.
			if (GlobalParam.nowStep == GlobalParam.STEP.GAME)
			{
				if (other.gameObject.GetComponent<ShotAttacks>().playerFlg == false && other.gameObject.GetComponent<ShotAttacks>().hormingStanbyFlg == false)
				{
					ShotMaster.ShotEffectDo(other.gameObject, other.gameObject.GetComponent<ShotAttacks>().koukaNum, charactorControoler.gameObject, other.gameObject.GetComponent<ShotAttacks>().effectType);
					if (other.gameObject != null)
					{
						other.gameObject.GetComponent<ShotAttacks>().DestroyCheck();
					}
				}
			}
			else
			{
				Destroy(other.gameObject);
			}
		}
		else if (other.gameObject.layer == 13)
		{
			charactorControoler.DropDead(other.gameObject);
		}
		else if (other.gameObject.GetComponent<HealItem>() != null)
		{
			other.gameObject.GetComponent<HealItem>().HealDo(gameObject);
		}
		else if (other.gameObject.GetComponent<TorejyarBox>() != null)
		{
			// The move flag is set on pickup, so a box already leaving is not collected twice.
			if (other.gameObject.GetComponent<TorejyarBox>().torejyarBoxMoveFlg == false)
			{
				other.gameObject.GetComponent<TorejyarBox>().GetTorejyar();
			}
		}
		else if (other.gameObject.GetComponent<CristalObj>() != null)
		{
			if (other.gameObject.GetComponent<CristalObj>().torejyarBoxMoveFlg == false)
			{
				other.gameObject.GetComponent<CristalObj>().GetTorejyar();
			}
		}
		else if (other.gameObject.tag == "Spike")
		{
			// Spikes deal 15% of max HP, truncated; 130 max HP gives 19 damage.
			charactorControoler.SetDamage((int)(GlobalParam.PlayerMaxHP * 0.15f), 1, gameObject.transform.position);
		}
	}
}
