using UnityEngine;

/// <summary>
/// A fixed set of copies of one particle prefab, made in Awake and parked inactive until played.
/// </summary>
public class ObjectPooling : MonoBehaviour {
	public SelfDisable particlePrefab;
	public int poolSize = 4;

	private SelfDisable[] pool;

	void Awake() {
		pool = new SelfDisable[poolSize];
		for (int i = 0; i < poolSize; i++) {
			GameObject obj = Instantiate (particlePrefab.gameObject) as GameObject;
			pool[i] = obj.GetComponent<SelfDisable>();
			pool[i].isUsing = false;
			GameHelper.SetActive(obj, false);
		}
	}

	/// <summary>
	/// Plays the first free copy at pos and returns its object, or null when all are busy.
	/// </summary>
	public GameObject PlayParticleAtPosition(Vector3 pos) {
		for (int i = 0; i < poolSize; i++) {
			if (!pool[i].isUsing) {
				pool[i].Initialize(pos, 0, 0);
				return pool[i].gameObject;
			}
		}
		return null;
	}
}
