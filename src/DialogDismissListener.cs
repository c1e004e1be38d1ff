using UnityEngine;

/// <summary>
/// Plays a dialog's close animation, then hides the dialog, restores its scale and runs the
/// delegate given to SetOnFinished.
/// </summary>
public class DialogDismissListener : MonoBehaviour
{
	public float animTime = 0.2f;

	private EventDelegate onFinished;
	private TweenScale tween;
	private Vector3 scale;
	private bool dismissing = false;

	public void SetOnFinished(EventDelegate del)
	{
		onFinished = del;
	}

	public bool IsDismissing()
	{
		return dismissing;
	}

	public void Dismiss()
	{
		dismissing = true;
		scale = transform.localScale;
		tween = TweenScale.Begin(gameObject, animTime, Vector3.zero);
	}

	private void Update()
	{
		if (!dismissing || tween.enabled)
		{
			return;
		}
		dismissing = false;
		GameHelper.SetActive(gameObject, false);
		transform.localScale = scale;
		enabled = false;
		if (onFinished != null)
		{
			onFinished.Execute();
		}
	}
}
