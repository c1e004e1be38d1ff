/*
 * Forwards a click on this object's UIButton to an assigned listener as the game object's name
 * plus the configured buttonId, but only while the button component is present and enabled.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ButtonClickListener : MonoBehaviour
{
	/// <summary>
	/// Passed through unchanged to the listener; -1 means no id was assigned.
	/// </summary>
	public int buttonId = -1;

	public OnButtonClickListener buttonClickListener;

	private UIButton button;

	private void Awake()
	{
		button = GetComponent<UIButton>();
	}

	/// <summary>
	/// Skipped when Awake found no UIButton or the button is disabled, so disabled buttons report
	/// no clicks.
	/// </summary>
	private void OnClick()
	{
		if (button == null || !button.enabled)
		{
			return;
		}
		if (buttonClickListener != null)
		{
			buttonClickListener.OnButtonClick(base.gameObject.name, buttonId);
		}
	}
}
