/*
 * Base for dialogs that close through a DialogDismissListener on the same object. Subclasses
 * supply Key(), which Dismiss passes to UIStateManager, while SetOnFinished, IsDismissing and
 * Dismiss all delegate to the listener fetched or added in Awake.
 */
using UnityEngine;

[RequireComponent(typeof(DialogDismissListener))]
public abstract class Dialog : MonoBehaviour
{
	protected DialogDismissListener dialogDismissListener;

	/// <summary>
	/// Subclasses that override this must call base.Awake, or every delegating method below hits a
	/// null listener.
	/// </summary>
	public virtual void Awake()
	{
		dialogDismissListener = GetComponent<DialogDismissListener>();
		if (dialogDismissListener == null)
		{
			dialogDismissListener = base.gameObject.AddComponent<DialogDismissListener>();
		}
	}

	public void SetOnFinished(EventDelegate del)
	{
		dialogDismissListener.SetOnFinished(del);
	}

	public bool IsDismissing()
	{
		return dialogDismissListener.IsDismissing();
	}

	public void Dismiss()
	{
		// Makes repeated Dismiss calls harmless while one dismissal is already running.
		if (dialogDismissListener.IsDismissing())
		{
			return;
		}
		// The listener is enabled before Dismiss is called on it.
		dialogDismissListener.enabled = true;
		dialogDismissListener.Dismiss();
		if (Singleton<UIStateManager>.Instance != null)
		{
			Singleton<UIStateManager>.Instance.DismissDialog(Key());
		}
	}

	public virtual void Init(int panelDepth)
	{
	}

	public abstract string Key();
}
