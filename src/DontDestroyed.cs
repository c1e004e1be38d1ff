/*
 * Keeps its GameObject alive across scene loads until the application quits.
 */
using UnityEngine;

public class DontDestroyed : MonoBehaviour
{
	void Awake() {
		DontDestroyOnLoad(gameObject);
	}

	void OnApplicationQuit() {
		Destroy(gameObject);
	}
}
