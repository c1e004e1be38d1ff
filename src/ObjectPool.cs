using UnityEngine;

/// <summary>
/// Base of the pooled pens and fruits; isUsing tells whether the object is out of its pool.
/// </summary>
public abstract class ObjectPool : MonoBehaviour {
	public bool isUsing = false;

	public abstract void Reset(Vector3 originalPos);

	/// <summary>
	/// Hands the object back to its pool: not in use and inactive.
	/// </summary>
	public void DisableSelf() {
		isUsing = false;
		GameHelper.SetActive(gameObject, false);
	}
}
