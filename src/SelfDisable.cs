/*
 * Deactivates its game object once destoryTime seconds have passed since Start or a subclass's
 * Initialize, clearing isUsing at the same moment.
 */
using UnityEngine;

public class SelfDisable : MonoBehaviour
{
	protected float startTime;

	public bool isUsing;

	/// <summary>
	/// Lifetime in seconds, 0.3 by default.
	/// </summary>
	public float destoryTime = 0.3f;

	private void Start()
	{
		startTime = Time.time;
	}

	/// <summary>
	/// Both overloads do nothing here and are left for subclasses to override.
	/// </summary>
	public virtual void Initialize(Vector3 position, float minEmission, float maxEmission)
	{
	}

	public virtual void Initialize(Vector3 position, float minEmission, float maxEmission, bool isLeft)
	{
	}

	public virtual void Update()
	{
		// Nothing happens until the elapsed time strictly exceeds destoryTime.
		if (!(Time.time - startTime > destoryTime))
		{
			return;
		}
		isUsing = false;
		GameHelper.SetActive(gameObject, false);
	}
}
