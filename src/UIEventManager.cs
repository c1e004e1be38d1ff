/*
 * Broadcasts UI events, as a name and id, to registered delegates and then to UIStateManager when
 * it exists.
 */
using UnityEngine;

public class UIEventManager : Singleton<UIEventManager>
{
	public delegate void EventListener(string name, int id);

	/// <summary>
	/// Private, so listeners can only be added or removed through the methods below.
	/// </summary>
	private event EventListener eventListeners;

	protected override void Awake()
	{
		base.Awake();
	}

	public void RegisterListener(EventListener action)
	{
		eventListeners += action;
	}

	public void UnRegisterListener(EventListener action)
	{
		eventListeners -= action;
	}

	public void HandleEvent(string eventName, int id)
	{
		if (this.eventListeners != null)
		{
			// The registered delegates run before UIStateManager sees the event.
			this.eventListeners(eventName, id);
		}
		if (Singleton<UIStateManager>.Instance != null)
		{
			Singleton<UIStateManager>.Instance.DispatchEvent(eventName, id);
		}
	}
}
