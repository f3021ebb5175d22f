/*
 * Only holds the array of effect objects that other code fills.
 */
using UnityEngine;

public class BattleViwe : MonoBehaviour {
	//ヒット、回復などのエフェクト
	public GameObject[] effect;
}
