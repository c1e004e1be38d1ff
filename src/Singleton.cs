/*
 * Keeps one registered MonoBehaviour per subclass type. The first instance to run Awake is
 * registered, later ones destroy their own game object, and OnDestroy clears the registration only
 * for the registered instance.
 */
using UnityEngine;

public abstract class Singleton<T> : MonoBehaviour where T : Singleton<T>
{
	private static Singleton<T> _instance;

	public static T Instance
	{
		get
		{
			// Null until an instance's Awake has run.
			return (T)_instance;
		}
	}

	public static bool Exist { get; private set; }

	protected virtual void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
			Exist = true;
		}
		else if (_instance != this)
		{
			Debug.LogWarning("There is already an instance created :" + _instance.name);
			// Removes the whole game object of the duplicate, not just this component.
			Object.Destroy(base.gameObject);
		}
	}

	protected virtual void OnDestroy()
	{
		// A destroyed duplicate leaves the registered instance and Exist untouched.
		if (_instance == this)
		{
			_instance = null;
			Exist = false;
		}
	}
}
