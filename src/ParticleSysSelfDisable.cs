/*
 * Variant of SelfDisable for effects built from particle systems. Awake collects and silences
 * every ParticleSystem under the object, Initialize moves the object and replays them from time
 * zero, and Update clears and deactivates everything once destoryTime seconds have passed since
 * Initialize.
 */
using UnityEngine;

public class ParticleSysSelfDisable : SelfDisable
{
	private ParticleSystem[] particleSysArray;

	private void Awake()
	{
		// Includes any ParticleSystem on this object itself as well as on its children.
		particleSysArray = transform.GetComponentsInChildren<ParticleSystem>();
		for (int i = 0; i < particleSysArray.Length; i++)
		{
			particleSysArray[i].Clear();
			particleSysArray[i].Stop();
		}
	}

	public override void Initialize(Vector3 position, float minEmission, float maxEmission)
	{
		transform.position = position;
		for (int i = 0; i < particleSysArray.Length; i++)
		{
			particleSysArray[i].enableEmission = true;
		}
		// Restarting the timer here lets Update measure the lifetime from this call, not from
		// Start.
		startTime = Time.time;
		isUsing = true;
		GameHelper.SetActive(gameObject, true);
		for (int i = 0; i < particleSysArray.Length; i++)
		{
			// Rewinding before Play makes each use start the effect from its beginning.
			particleSysArray[i].time = 0f;
			particleSysArray[i].Play();
		}
	}

	public override void Update()
	{
		if (!(Time.time - startTime > destoryTime))
		{
			return;
		}
		// Clearing removes particles already emitted, so nothing lingers when the object is
		// reused.
		for (int i = 0; i < particleSysArray.Length; i++)
		{
			particleSysArray[i].Clear();
			particleSysArray[i].Stop();
		}
		isUsing = false;
		GameHelper.SetActive(gameObject, false);
	}
}
