// Stand-in for the NGUI widgets the game uses. Nothing is drawn: a label prints its text when the
// text changes, and that is the screen.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public float alpha = 1f;
}

public class UISprite : UIWidget { }

public class UILabel : UIWidget {
	string mText = "";

	public string text {
		get { return mText; }
		set {
			if (mText == value) return;
			mText = value;
			Debug.Log(name + ": " + value);
		}
	}
}

// Fades the widget on its GameObject to an alpha over a duration, frame by frame.
public class TweenAlpha : MonoBehaviour {
	float from, to, duration, elapsed;

	public static TweenAlpha Begin(GameObject go, float duration, float alpha) {
		TweenAlpha tween = go.GetComponent<TweenAlpha>();
		if (tween == null) tween = go.AddComponent<TweenAlpha>();
		tween.from = go.GetComponent<UIWidget>().alpha;
		tween.to = alpha;
		tween.duration = duration;
		tween.elapsed = 0;
		if (duration <= 0) go.GetComponent<UIWidget>().alpha = alpha;
		return tween;
	}

	void Update() {
		if (elapsed >= duration) return;
		elapsed += Time.deltaTime;
		GetComponent<UIWidget>().alpha = from + (to - from) * Mathf.Clamp(elapsed / duration, 0, 1);
	}
}
