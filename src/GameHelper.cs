/*
 * Static helpers shared by the game's scripts. They instantiate and reset objects under a parent,
 * measure the orthographic camera's visible world area and start iTween moves. Others play UI
 * animations at real-time speed, wire button listeners, toggle objects and buttons, and create
 * child audio sources. Many of them return quietly on a null object, and scene index constants sit
 * beside them.
 */
using UnityEngine;
using System;
using System.Collections;

public class GameHelper {
	/* scenes */
	public static int SCENE_LOADING = 0;
	public static int SCENE_GARAGE = 1;
	public static int SCENE_GAME_NEWYORK_DAY = 2;
	public static int SCENE_GAME_NEWYORK_NIGHT = 3;
	/// <summary>
	/// SCENE_NEXT shares index 1 with SCENE_GARAGE.
	/// </summary>
	public static int SCENE_NEXT = 1;

	public static GameObject CreateGameObject(GameObject prefab, Transform parent, string name)
	{
		GameObject go = UnityEngine.Object.Instantiate(prefab) as GameObject;
		go.name = name;
		if (parent != null)
		{
			go.transform.parent = parent;
		}
		// World position is zeroed after parenting and the local values are then reset, so the
		// object ends at its parent's origin with identity local rotation and unit scale. With no
		// parent, world and local are the same.
		go.transform.position = Vector3.zero;
		go.transform.rotation = Quaternion.identity;
		go.transform.localPosition = Vector3.zero;
		go.transform.localEulerAngles = Vector3.zero;
		go.transform.localScale = Vector3.one;
		return go;
	}

	public static GameObject CreateGameObjectNoIdentity(GameObject prefab, Transform parent, string name)
	{
		GameObject go = UnityEngine.Object.Instantiate(prefab) as GameObject;
		go.name = name;
		if (parent != null)
		{
			go.transform.parent = parent;
		}
		// Only world position is reset, and after parenting, so the object lands at the world
		// origin rather than the parent's origin. Rotation and scale keep the prefab's values.
		go.transform.position = Vector3.zero;
		return go;
	}
	
	public static GameObject CreateEmptyGameObject(Transform parent, string name)
	{
		GameObject go = new GameObject();
		go.name = name;
		if (parent != null)
		{
			go.transform.parent = parent;
		}
		go.transform.position = Vector3.zero;
		go.transform.rotation = Quaternion.identity;
		go.transform.localPosition = Vector3.zero;
		go.transform.localEulerAngles = Vector3.zero;
		go.transform.localScale = Vector3.one;
		return go;
	}
	
	public static void ClearPosition(GameObject gameObject)
	{
		gameObject.transform.position = Vector3.zero;
		gameObject.transform.rotation = Quaternion.identity;
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.transform.localEulerAngles = Vector3.zero;
		gameObject.transform.localScale = Vector3.one;
	}

	/* when screen resolution is larger than 16:9, adjust the orthoSize */
	public static void GetWorldCamera2DWH(Camera mCamera, bool isSetOrthoSize, out float width, out float height) {
		if (mCamera == null) {
			width = 0;
			height = 0;
			return;
		}
		// This is the pixel width over the height; for example, 1080x1920 gives 0.5625.
		float screenRatio = Screen.width*1.0f/Screen.height;
		
		//maintain the virtual screen 16:9
		if (!Var.FIXED_HEIGHT) {
			// This branch fixes the world width at 18 units, with half-height = 18/(2*ratio). At
			// 0.5625, mHeight is 16, so the height is 32 and the width 18.
			float mHeight = 18f / (2*screenRatio);
			if (isSetOrthoSize) {
				mCamera.orthographicSize = mHeight;
			}
			width = 18f;
			height = mHeight*2;
			return;
		}
		
		//maintain the virtual screen height
		float verticalCamSize = mCamera.orthographicSize;
		float horizontalCamSize = verticalCamSize* 2 * screenRatio;
		width = horizontalCamSize;
		height = verticalCamSize * 2;
	}
	
	/* move gameobject */
	public static void MoveToPosition(GameObject go, Vector3 startPos, Vector3 endPos, iTween.EaseType easeType,
		float delay, float time, string onComplete)
	{
		if (go == null) {
			return;
		}
		// iTween takes its options as a string-keyed Hashtable. The two-point path carries the
		// object from startPos to endPos, and orienttopath false leaves its rotation unchanged.
		Hashtable args = new Hashtable();
		args.Add("easeType", easeType);
		args.Add("path", new Vector3[] { startPos, endPos });
		args.Add("movetopath",true);
		args.Add("delay", delay);
		args.Add("orienttopath",false);
		args.Add("time", time);
		// The completion message is sent to the moved object itself, so the named method must
		// exist on one of its components.
		if (!Utils.isNull(onComplete)) {
			args.Add("oncomplete", onComplete);
			args.Add("oncompletetarget", go);
		}
		iTween.MoveTo (go, args);
	}

	/* play animation when complete or recommend */
	public static void PlayUICenterInOutAnimation(Animation animation, bool isIn, bool isBack)
	{
		if (animation == null) {
			return;
		}
		string animationName = string.Empty;
		if (isIn) {
			// Going in, isBack plays UICenterIn and otherwise UICenterIn2. Going out, isBack plays
			// UICenterOut2 and otherwise UICenterOut.
			animationName = isBack ? "UICenterIn" : "UICenterIn2";
		} else {
			animationName = isBack ? "UICenterOut2" : "UICenterOut";
		}
		
		animation.Play (animationName);
		// Dividing by timeScale cancels any game slow-down or speed-up so the clip runs at real
		// speed; for example, at timeScale 0.5 the speed becomes 2.
		animation [animationName].speed = 1f / Time.timeScale;
	}
	
	public static void PlayUIBottomInOutAnimation(Animation animation, bool isIn)
	{
		if (animation == null) {
			return;
		}
		string animationName = isIn ? "UIBottomIn" : "UIBottomOut";
		animation.Play (animationName);
		animation [animationName].speed = 1f / Time.timeScale;
	}

	public static void InitButtonClickListener(MonoBehaviour script, int buttonId, OnButtonClickListener listener)
	{
		if (script == null) {
			return;
		}
		InitButtonClickListener (script.gameObject, buttonId, listener);
	}
	
	public static void InitButtonClickListener(GameObject go, int buttonId, OnButtonClickListener listener)
	{
		if (go == null) {
			return;
		}
		// If the object has no ButtonClickListener this does nothing; otherwise it overwrites any
		// earlier listener and id, so the last call wins.
		ButtonClickListener clickListener = go.GetComponent<ButtonClickListener> ();
		if (clickListener == null) {
			return;
		}
		clickListener.buttonClickListener = listener;
		clickListener.buttonId = buttonId;
	}
	
	public static void InitButtonClickListener(Transform transform, int buttonId, OnButtonClickListener listener)
	{
		if (transform == null) {
			return;
		}
		ButtonClickListener clickListener = transform.GetComponent<ButtonClickListener> ();
		if (clickListener == null) {
			return;
		}
		clickListener.buttonClickListener = listener;
		clickListener.buttonId = buttonId;
	}
	
	/* set active */
	public static void SetActive(GameObject gameObject, bool active)
	{
		if (gameObject == null) {
			return;
		}
		gameObject.SetActive (active);
	}
	
	public static void SetActive(MonoBehaviour script, bool active)
	{
		if (script == null) {
			return;
		}
		if (script.gameObject == null) {
			return;
		}
		script.gameObject.SetActive (active);
	}

	public static void EnableButton(GameObject go, bool enabled)
	{
		if (go == null) {
			return;
		}
		UIButton button = go.GetComponent<UIButton> ();
		if (button == null) {
			return;
		}

		// The visual state and the component's enabled flag are always changed together.
		if (!enabled) {
			button.state = UIButtonColor.State.Disabled;
			button.enabled = false;
		} else {
			button.state = UIButtonColor.State.Normal;
			button.enabled = true;
		}
	}

	/* new audio source component */
	public static AudioSource CreateAudioSource(Transform transform, string audioName, float minDistance, float volume, AudioClip audioClip, bool loop, bool playNow, bool destroyAfterFinished)
	{
		GameObject obj = new GameObject (audioName);
		// The child takes the parent's position and rotation before parenting, so it starts at the
		// parent's origin and follows it afterwards.
		obj.transform.position = transform.position;
		obj.transform.rotation = transform.rotation;
		obj.transform.parent = transform;
		AudioSource audioSource = obj.AddComponent<AudioSource> ();
		audioSource.minDistance = minDistance;
		audioSource.volume = volume;
		audioSource.clip = audioClip;
		audioSource.loop = loop;
		if (playNow) {
			audioSource.Play ();
		}
		if (destroyAfterFinished) {
			// Destruction is scheduled one clip length from now, whether or not playNow started
			// playback; audioClip must be non-null here.
			UnityEngine.Object.Destroy(obj, audioClip.length);
		}
		return audioSource;
	}
}
