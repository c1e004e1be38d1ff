using UnityEngine;

public class UIEventManager : Singleton<UIEventManager>
{
	public delegate void XEventListener(string name, int id);

	private event XEventListener xEventListeners;

	protected override void Awake()
	{
		base.Awake();
	}

	public void RegisterListener(XEventListener action)
	{
		xEventListeners += action;
	}

	public void UnRegisterListener(XEventListener action)
	{
		xEventListeners -= action;
	}

	/// <summary>
	/// Direct listeners run first, then the state manager, if it exists, gets the same event.
	/// </summary>
	public void HandleEvent(string eventName, int id)
	{
		if (this.xEventListeners != null)
		{
			this.xEventListeners(eventName, id);
		}
		if (Singleton<UIStateManager>.Instance != null)
		{
			Singleton<UIStateManager>.Instance.DispatchEvent(eventName, id);
		}
	}
}
