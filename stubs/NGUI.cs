// Stand-in for the NGUI widget kit: a small working replacement of the widgets, grid and tweens the scripts use.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
	public Color color = new Color (1, 1, 1);
}

public class UISprite : MonoBehaviour {
	public string spriteName = "";
	public Color color = new Color (1, 1, 1);
	public int width = 100;
	public int height = 100;
}

public class UIButton : MonoBehaviour {
	public Color defaultColor = new Color (1, 1, 1);
	public string normalSprite = "";
}

public class UIProgressBar : MonoBehaviour {
	float _value;
	public float value { get { return _value; } set { _value = Mathf.Clamp01 (value); } }
}

public class UIScrollView : MonoBehaviour {
}

// When enabled, lays its active children out in a column at its next Update, then disables itself.
public class UIGrid : MonoBehaviour {
	public float cellHeight = 1f;

	void Update () {
		int i = 0;
		foreach (Transform t in transform.children.ToArray ())
			if (t.gameObject.activeSelf) t.localPosition = new Vector3 (0, -cellHeight * i++, 0);
		_enabled = false;
	}
}

// Plays from -> to over duration; enabling plays forward from the start; when a play ends it
// disables itself and calls onFinished.
public abstract class UITweener : MonoBehaviour {
	public Vector3 from, to;
	public float duration = 1f;
	public Action onFinished;
	float factor;
	int direction = 1;

	internal abstract Vector3 Value { get; set; }

	void Update () {
		factor = duration > 0 ? factor + direction * Time.deltaTime / duration : (direction > 0 ? 1 : 0);
		bool end = direction > 0 ? factor >= 1 : factor <= 0;
		factor = Mathf.Clamp01 (factor);
		Value = Vector3.Lerp (from, to, factor);
		if (end) {
			_enabled = false;
			if (onFinished != null) onFinished ();
		}
	}
	internal override void Enabled () { factor = 0; direction = 1; }
	public void Play () { PlayForward (); }
	public void PlayForward () { direction = 1; _enabled = true; }
	public void PlayReverse () { direction = -1; _enabled = true; }
	public void ResetToBeginning () { factor = direction > 0 ? 0 : 1; Value = Vector3.Lerp (from, to, factor); }
	public void SetStartToCurrentValue () { from = Value; }
	public void SetEndToCurrentValue () { to = Value; }
}

public class TweenPosition : UITweener {
	internal override Vector3 Value { get { return transform.localPosition; } set { transform.localPosition = value; } }
}

public class TweenScale : UITweener {
	public TweenScale () { from = to = Vector3.one; }
	internal override Vector3 Value { get { return transform.localScale; } set { transform.localScale = value; } }
}

public class TweenRotation : UITweener {
	internal override Vector3 Value { get { return transform.eulerAngles; } set { transform.eulerAngles = value; } }
}

// Reveals its UILabel's text a few characters a frame; the label keeps the full text.
public class TypewriterEffect : MonoBehaviour {
	const int charsPerFrame = 2;
	int shown;

	public void ResetToBeginning () { shown = 0; _enabled = true; }
	internal override void Enabled () { shown = 0; }
	void Update () {
		UILabel label = GetComponent<UILabel> ();
		int length = label == null || label.text == null ? 0 : label.text.Length;
		shown = Math.Min (shown + charsPerFrame, length);
		if (shown >= length) _enabled = false;
	}
}
