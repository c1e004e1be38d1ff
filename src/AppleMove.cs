/*
 * A pooled fruit floats along one of four parametric paths until a pen hits it, then falls under
 * physics. Update advances a phase and computes nextPos, LateUpdate writes it to the transform,
 * and OnCollisionEnter sets shooted, which stops both and leaves the body to gravity.
 */
using UnityEngine;

public class AppleMove : ObjectPool {
	public const int MOVE_TYPE_SINX		= 0;
	public const int MOVE_TYPE_SINXY	= 1;
	public const int MOVE_TYPE_COSXY 	= 2;
	public const int MOVE_TYPE_CIRCLE	= 3;

	public int moveType;
	public ObjectType type = ObjectType.APPLE;
	private float timeNow = 0;
	public float l = 5.0f;		// length
	public float h = 3.0f;		// height
	public float speed = 4.0f;
	public float heightLimit = 6.0f;

	public bool shooted = false;
	/// <summary>
	/// This phase offset is added to timeNow: π/2 starts the sine paths at x = +l, and -π/2 starts
	/// them at x = -l.
	/// </summary>
	private float startSinX = Mathf.PI / 2;

	private Vector3 originalPosition;
	private Vector3 nextPos;
	
	public override void Reset(Vector3 originalPos) {
		GameHelper.SetActive(gameObject, true);
		rigidbody.useGravity = false;
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		transform.position = originalPos;
		transform.rotation = Quaternion.identity;
		collider.isTrigger = false;
		shooted = false;
		isUsing = true;
		timeNow = 0;
		// The value -1 matches no named type, so the SINX branch of Update runs until moveType is
		// set.
		moveType = -1;
	}

	public void SetOccurLeftOrRight(float speed, bool left, Vector3 pos) {
		Reset (pos);
		this.speed = speed;
		startSinX = left ? -Mathf.PI / 2 : Mathf.PI / 2;
		if (this.speed <= 0) {
			startSinX = 0;		// start ngay vi tri theo Sin cua TimeNow
		}
		originalPosition = pos;
		nextPos = pos;
		transform.position = pos;
	}

	public void SetHeightLimit(float height, float width) {
		heightLimit = height + 2;
		l = (width) * 0.6f;
	}

	void Update () {
		if (shooted) {
			return;
		}
		timeNow += Time.deltaTime * speed;
		// x = l·sin t and y = h·sin t·cos t = (h/2)·sin 2t trace a figure-eight around the world
		// origin. With l 5, h 3 and t π/4, the point is about (3.54, 1.5).
		if (moveType == MOVE_TYPE_SINXY) {
			float t = startSinX + timeNow;
			nextPos = new Vector3(l * Mathf.Sin (t), h * Mathf.Sin (t) * Mathf.Cos (t), 0);
		} else if (moveType == MOVE_TYPE_COSXY) {
			float t = startSinX + timeNow;
			nextPos = new Vector3(l * Mathf.Sin (t), -h * Mathf.Sin (t) * Mathf.Cos (t), 0);
		} else if (moveType == MOVE_TYPE_CIRCLE) {
			// Only this path is centred on originalPosition and ignores startSinX, giving an
			// ellipse with radii l and h.
			float t = timeNow;
			nextPos = new Vector3(originalPosition.x + l * Mathf.Cos (t), originalPosition.y + h * Mathf.Sin (t), 0);
		} else {	// MOVE_TYPE_SINX
			float t = startSinX + timeNow;
			Vector3 currentPos = transform.position;
			nextPos = new Vector3(l * Mathf.Sin (t), currentPos.y, 0);
		}
	}

	void LateUpdate() {
		if (shooted) {
			return;
		}
		transform.position = nextPos;
	}

	/// <summary>
	/// Only a collider carrying PenMove counts. Setting shooted first makes later hits and the
	/// movement code do nothing. The upward impulse is 30 for APPLE and 20 otherwise, and the
	/// trigger flag lets the falling fruit pass through colliders.
	/// </summary>
	void OnCollisionEnter(Collision collision) {
		if (shooted) {
			return;
		}
		PenMove pm = collision.collider.GetComponent<PenMove> ();
		if (pm == null) {
			return;
		}
		shooted = true;
		rigidbody.useGravity = true;
		rigidbody.velocity = Vector3.zero;
		Vector3 pos = collision.contacts [0].point;
		if (type == ObjectType.APPLE) {
			rigidbody.AddForceAtPosition (Vector3.up * 30, pos, ForceMode.Impulse);
		} else {
			rigidbody.AddForceAtPosition (Vector3.up * 20, pos, ForceMode.Impulse);
		}
		collider.isTrigger = true; 
		pm.ShootApple (this);
		GameScene.Instance.ShootApple(pos, type);
		GameScene.Instance.NextStep (1);
	}
}
