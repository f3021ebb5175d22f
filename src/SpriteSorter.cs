/*
 * At Start, sets z to y/10 minus sortOrderOffset, so y 20 with offset 1 gives z 1. It then
 * destroys this component.
 */
using UnityEngine;

public class SpriteSorter : MonoBehaviour {

	public float sortOrderOffset;
	float zSort;
	Vector3 newPos = new Vector3 (0, 0, 0);

	// Use this for initialization
	void Start () {
		zSort = this.transform.position.y/10 - sortOrderOffset;
		newPos = new Vector3 (this.transform.position.x, this.transform.position.y, zSort);
		this.transform.position = newPos;
		Destroy(this);
	}
}
