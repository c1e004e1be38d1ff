/*
 * Runs state entry and exit synchronously in one call, with Enable false while Enter or Exit runs
 * and onStart and onFinish around them.
 */
using System;

public abstract class UINormalState : UIState
{
	public override void InternalEnter(UIState preState, bool isBack, Action onStart = null, Action onFinish = null, params object[] objects)
	{
		if (onStart != null)
		{
			onStart();
		}
		Enable = false;
		// Same rule as the coroutine version: the previous state is not recorded when its own
		// PreState is this one.
		if (preState != null && preState.PreState != this)
		{
			PreState = preState;
		}
		Enter(preState, isBack, objects);
		// Requires UIStateManager to exist, since its Instance is used without a null check.
		Singleton<UIStateManager>.Instance.NotifyStateChange();
		Enable = true;
		if (onFinish != null)
		{
			onFinish();
		}
	}

	public override void InternalExit(UIState nextState, bool isBack, Action onStart = null, Action onFinish = null, params object[] objects)
	{
		if (onStart != null)
		{
			onStart();
		}
		Enable = false;
		// Exit runs immediately here, with no PreExit call and no animTime wait.
		Exit(nextState, isBack, objects);
		Enable = true;
		if (onFinish != null)
		{
			onFinish();
		}
	}
}
