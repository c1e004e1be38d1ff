using System;
using UnityEngine;

/// <summary>
/// One screen of the UI. UIStateManager switches screens through InternalEnter and InternalExit,
/// which UINormalState and UICoroutineState implement around each screen's Enter and Exit.
/// </summary>
public abstract class UIState : MonoBehaviour, OnButtonClickListener
{
	/// <summary>
	/// Length of the exit animation that UICoroutineState waits for.
	/// </summary>
	public float animTime = 0.3f;

	/// <summary>
	/// False while the state switches; events reach the state only when true.
	/// </summary>
	public bool Enable { get; set; }

	/// <summary>
	/// The state to go back to.
	/// </summary>
	public UIState PreState { get; set; }

	public abstract void InternalEnter(UIState preState, bool isBack, Action onStart = null, Action onFinish = null, params object[] objects);

	public abstract void InternalExit(UIState nextState, bool isBack, Action onStart = null, Action onFinish = null, params object[] objects);

	public abstract void Enter(UIState preState, bool isBack, params object[] objects);

	public abstract void Exit(UIState nextState, bool isBack, params object[] objects);

	public virtual void PreExit(UIState nextState, bool isBack, params object[] objects)
	{
	}

	public abstract void OnButtonClick(string buttonName, int buttonId);
}
