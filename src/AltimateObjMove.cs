/*
 * Scrolls the shared material's main texture vertically, wrapping the offset into 0 to 1, unless
 * dontMoveFlg is set.
 */
using UnityEngine;

public class AltimateObjMove : MonoBehaviour {

	public float speed;
	public bool dontMoveFlg;

	void Update () {
		if (!dontMoveFlg) {
			float offset = Mathf.Repeat (Time.time * speed, 1);
			Vector2 _uv = new Vector2 (0, offset);
			GetComponent<MeshRenderer> ().sharedMaterial.SetTextureOffset ("_MainTex", _uv);
		}

	}
}
