/*
 * A collectible that floats up on spawn and, when collected, heals or damages the character that
 * owns the touched object, depending on itemID. Start plays a short rise tween, ReversMove sends
 * the item back down, and HealDo applies the effect and removes the item.
 */
using UnityEngine;

public class HealItem : MonoBehaviour
{
	public	int			itemID;
	public	BattleViwe	battleView;

	void	Start () {
		gameObject.GetComponent<TweenPosition>().SetStartToCurrentValue();
		gameObject.GetComponent<TweenPosition>().SetEndToCurrentValue();
		// Pinning both start and end to the current position first means raising only the end by
		// 0.5 gives a small upward float from the spawn point.
		gameObject.GetComponent<TweenPosition>().to	= new Vector3(gameObject.GetComponent<TweenPosition>().to.x, gameObject.GetComponent<TweenPosition>().to.y+0.5f, gameObject.GetComponent<TweenPosition>().to.z);
		gameObject.GetComponent<TweenPosition>().Play();

		// An item that is not collected disappears after five seconds.
		Destroy (gameObject,5.0f);
	}
	
	/// <summary>
	/// The tween ends here and starts 15 units lower, so playing it in reverse carries the item
	/// down to that point, 0.06 s slower than before.
	/// </summary>
	public void ReversMove () {
		gameObject.GetComponent<TweenPosition>().SetEndToCurrentValue();
		gameObject.GetComponent<TweenPosition>().duration	+= 0.06f;
		gameObject.GetComponent<TweenPosition>().from		= new Vector3(gameObject.GetComponent<TweenPosition>().from.x, gameObject.GetComponent<TweenPosition>().from.y-15, gameObject.GetComponent<TweenPosition>().from.z);
		gameObject.GetComponent<TweenPosition>().PlayReverse();
	}

	//回復
	public void	HealDo(GameObject	obj){
		// Amounts are truncated fractions of the player's max HP; with a max of 250, item 0 heals
		// 50 and item 2 deals 62. obj's parent must have a CharacterControoler.
		switch(itemID){
			case 0:
			//全回復の20%
			int	tmplife	=	(int)(GlobalParam.PlayerMaxHP*0.2f);
			obj.transform.parent.GetComponent<CharacterControoler>().HpHeal(tmplife);
			break;

			case 1:
			//全回復の50%
			int	tmplife2	=	(int)(GlobalParam.PlayerMaxHP*0.5f);
			obj.transform.parent.GetComponent<CharacterControoler>().HpHeal(tmplife2);
			break;
			case 2:
			//ダメージを与える25%
			int	tmpDamage	=	(int)(GlobalParam.PlayerMaxHP*0.25f);
			obj.transform.parent.GetComponent<CharacterControoler>().SetDamage(tmpDamage,6,gameObject.transform.position);

			break;

			case 3:
			
			//全回復
			int	tmplife3	=	GlobalParam.PlayerMaxHP;
			obj.transform.parent.GetComponent<CharacterControoler>().HpHeal(tmplife3);
			break;

		}
		// An itemID outside 0–3 applies nothing, but the item is still consumed.
		Destroy (gameObject);

	}
}
