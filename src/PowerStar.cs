/*
 * Forwards a button press to resultControoler.ShowSPItemPlate.
 */
using UnityEngine;

public class PowerStar : MonoBehaviour {

	public ResultControoler resultControoler;

	public void Button(){
		resultControoler.ShowSPItemPlate();
	}







}
