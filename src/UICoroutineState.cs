/*
 * Runs state entry and exit as coroutines hosted on the UIEventManager singleton, so that object
 * must exist and be active for transitions to run. Entry waits one frame before re-enabling the
 * state, while exit calls PreExit, waits animTime seconds, then calls Exit. Both call onStart
 * first and onFinish last, with Enable false in between.
 */
using System;
using System.Collections;
using UnityEngine;

public abstract class UICoroutineState : UIState
{
	public override void InternalEnter(UIState preState, bool isBack, Action onStart = null, Action onFinish = null, params object[] objects)
	{
		Singleton<UIEventManager>.Instance.StartCoroutine(EnterCoroutine(preState, isBack, onStart, onFinish, objects));
	}

	private IEnumerator EnterCoroutine(UIState preState, bool isBack, Action onStart = null, Action onFinish = null, params object[] objects)
	{
		if (onStart != null)
		{
			onStart();
		}
		Enable = false;
		// Skips the assignment when the previous state's own PreState is this one, so the two
		// states never point back at each other.
		if (preState != null && preState.PreState != this)
		{
			PreState = preState;
		}
		Debug.Log("===== state enter " + this);
		Enter(preState, isBack, objects);
		// Observers are notified before the one-frame wait.
		Singleton<UIStateManager>.Instance.NotifyStateChange();
		// Enable stays false until the next frame.
		yield return null;
		Enable = true;
		if (onFinish != null)
		{
			onFinish();
		}
	}

	public override void InternalExit(UIState nextState, bool isBack, Action onStart = null, Action onFinish = null, params object[] objects)
	{
		Singleton<UIEventManager>.Instance.StartCoroutine(ExitCoroutine(nextState, isBack, onStart, onFinish, objects));
	}

	private IEnumerator ExitCoroutine(UIState nextState, bool isBack, Action onStart = null, Action onFinish = null, params object[] objects)
	{
		if (onStart != null)
		{
			onStart();
		}
		Enable = false;
		Debug.Log("===== state exit " + this);
		PreExit(nextState, isBack, objects);
		// The wait gives PreExit time for its animation before Exit runs.
		yield return new WaitForSeconds(animTime);
		Exit(nextState, isBack, objects);
		Enable = true;
		if (onFinish != null)
		{
			onFinish();
		}
	}
}
