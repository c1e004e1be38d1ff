using UnityEngine;

public class GameCamera : MonoBehaviour {

	public GameObject planeBg;
	public GameObject planeTextureBg;
	private Camera mCamera;
	
	void Awake(){
		mCamera = GetComponent<Camera>();
	}
	
	// Use this for initialization
	void Start () {
		if (mCamera == null) {
			return;
		}
		
		/* set width and height of game world, use the width/height to create action area */
		float width = 0f, height = 0f;
		// Passing true lets the helper set orthographicSize for a fixed 18 unit width.
		GameHelper.GetWorldCamera2DWH (mCamera, true, out width, out height);		
		Debug.Log ("camera "+this.gameObject.name + ": width="+width+"  height="+height);
		
		/* update background image to full window */
		if (planeBg != null) {
			// Unity's default plane is 10 units wide, so dividing by 10 makes it fill the view.
			planeBg.transform.localScale = new Vector3(width/10, 1, height/10);
		}
		if (planeTextureBg != null) {
			planeTextureBg.transform.localScale = new Vector3(width/10, 1, height/10);
		}
	}
}
