// Stand-in for the iTween animation library: MoveTo along a path, as GameHelper.MoveToPosition
// calls it. Only what the game's scripts call.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	Vector3[] path;
	float time, delay, elapsed;
	string oncomplete;
	GameObject oncompletetarget;

	/// <summary>Moves target along "path" over "time" after "delay", then sends "oncomplete" to "oncompletetarget".</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.path = (Vector3[])args["path"];
		tween.time = (float)args["time"];
		tween.delay = (float)args["delay"];
		tween.oncomplete = (string)args["oncomplete"];
		tween.oncompletetarget = (GameObject)args["oncompletetarget"];
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) {
			return;
		}
		float s = Mathf.Clamp((elapsed - delay) / time, 0f, 1f) * (path.Length - 1);
		int i = Math.Min((int)s, path.Length - 2);
		transform.position = Vector3.Lerp(path[i], path[i + 1], s - i);
		if (s >= path.Length - 1) {
			enabled = false;
			if (oncomplete != null) {
				oncompletetarget.SendMessage(oncomplete);
			}
		}
	}
}
