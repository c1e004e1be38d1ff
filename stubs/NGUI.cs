// Stand-in for the NGUI user-interface library: buttons, labels, the root, press events, tweens
// and event delegates. Only what the game's scripts call.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	/// <summary>
	/// This stub has only two states, while NGUI's own enum also has Hover and Pressed.
	/// </summary>
	public enum State { Normal, Disabled }

	public State state;
}

public class UIButton : UIButtonColor
{
	public string normalSprite, hoverSprite, pressedSprite, disabledSprite;
}

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UIRoot : MonoBehaviour
{
	public int activeHeight = 720;
}

public class UIEventListener : MonoBehaviour
{
	public delegate void BoolDelegate(GameObject go, bool state);

	public BoolDelegate onPress;

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		return listener != null ? listener : go.AddComponent<UIEventListener>();
	}

	void OnPress(bool isPressed)
	{
		if (onPress != null) {
			onPress(gameObject, isPressed);
		}
	}
}

public class EventDelegate
{
	public delegate void Callback();

	Callback callback;

	public EventDelegate(Callback call) { callback = call; }

	public void Execute() { callback(); }
}

/// <summary>Runs from the current value to the target over duration, then disables itself.</summary>
public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, BackOut }

	public bool usingAnimationCurve = true;
	public Method method;
	public float xFactor;
	public float duration = 1f;
	public Vector3 from, to;
	float factor;

	/// <summary>The tweened value.</summary>
	protected abstract Vector3 value { get; set; }

	void Update()
	{
		factor = Mathf.Clamp(factor + Time.deltaTime / duration, 0f, 1f);
		float t = factor;
		if (method == Method.BackOut) {
			// Overshoots a little past the target, then settles on it.
			t -= 1f;
			t = 1f + 2.70158f * t * t * t + 1.70158f * t * t;
		}
		value = Vector3.Lerp(from, to, t);
		if (factor >= 1f) {
			enabled = false;
		}
	}

	protected static T Begin<T>(GameObject go, float duration, Vector3 target) where T : UITweener, new()
	{
		T tween = go.GetComponent<T>();
		if (tween == null) {
			tween = go.AddComponent<T>();
		}
		tween.duration = duration;
		tween.factor = 0f;
		tween.from = tween.value;
		tween.to = target;
		tween.enabled = true;
		return tween;
	}
}

public class TweenPosition : UITweener
{
	protected override Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) { return Begin<TweenPosition>(go, duration, pos); }
}

public class TweenScale : UITweener
{
	protected override Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale) { return Begin<TweenScale>(go, duration, scale); }
}
