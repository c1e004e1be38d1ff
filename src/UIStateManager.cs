using System.Collections.Generic;

/// <summary>
/// Switches the UI states, passes UI events to the current one and keeps the open dialogs.
/// </summary>
public class UIStateManager : Singleton<UIStateManager>
{
	private const int DIALOG_DEPTH_BASE = 100;
	private const int DIALOG_DEPTH_STEP = 10;

	private UIState nextState;
	private Dictionary<string, Dialog> dialogs = new Dictionary<string, Dialog>();

	public UIState CurrentState { get; private set; }

	/// <summary>
	/// Exits the current state, then enters next once the exit has finished.
	/// </summary>
	public void ChangeState(UIState next, bool isBack, params object[] objects)
	{
		UIState current = CurrentState;
		nextState = next;
		if (current == null)
		{
			next.InternalEnter(null, isBack, null, null, objects);
			return;
		}
		current.InternalExit(next, isBack, null, delegate
		{
			next.InternalEnter(current, isBack, null, null, objects);
		}, objects);
	}

	/// <summary>
	/// Sent by the entering state once its Enter has run.
	/// </summary>
	public void NotifyStateChange()
	{
		CurrentState = nextState;
	}

	public void DispatchEvent(string eventName, int id)
	{
		if (CurrentState != null && CurrentState.Enable)
		{
			CurrentState.OnButtonClick(eventName, id);
		}
	}

	/// <summary>
	/// Shows the dialog above those already open.
	/// </summary>
	public void ShowDialog(Dialog dialog)
	{
		GameHelper.SetActive(dialog.gameObject, true);
		dialog.Init(DIALOG_DEPTH_BASE + dialogs.Count * DIALOG_DEPTH_STEP);
		dialogs[dialog.Key()] = dialog;
	}

	public void DismissDialog(string key)
	{
		dialogs.Remove(key);
	}

	public bool IsDialogOpen(string key)
	{
		return dialogs.ContainsKey(key);
	}
}
