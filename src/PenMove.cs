/*
 * Moves a pooled pen. Reset parks it at rest, Fire sends it up or down at speedUp units per
 * second, and ShootApple attaches it to a hit fruit by parenting. While free and flying, Update
 * moves the pen and reports a miss to GameScene once it passes heightLimit. While attached, Update
 * disables both pen and fruit once they fall below -heightLimit.
 */
using UnityEngine;

public class PenMove : ObjectPool
{

	public float speedUp = 1f;

	[HideInInspector]
	public bool isMoving = false;
	[HideInInspector]
	public float heightLimit = 0;
	[HideInInspector]
	public AppleMove apple;

	public void SetHeightLimit (float height)
	{
		// This adds a 2-unit margin; for example, a height of 16 gives a limit of 18.
		this.heightLimit = height + 2;
	}

	public override void Reset(Vector3 originalPos){
		GameHelper.SetActive (this.gameObject, true);
		transform.parent = null;
		transform.position = originalPos;
		transform.rotation = Quaternion.identity;

		collider.isTrigger = false;
		// The body starts non-kinematic, without gravity and at rest, and Update moves the
		// transform directly.
		rigidbody.isKinematic = false;
		rigidbody.angularDrag = 0;
		rigidbody.angularVelocity = Vector3.zero;
		rigidbody.velocity = Vector3.zero;
		rigidbody.useGravity = false;

		isMoving = false;
		this.isUsing = true;
	}
	
	void Update ()
	{
		Vector3 pos = transform.position;
		if (!isMoving || transform.parent != null) {
			if (transform.parent != null && pos.y < -heightLimit) {
				DisableSelf();
				if(apple != null){
					apple.DisableSelf();
				}
			}
			return;
		}
		
		transform.position = new Vector3 (pos.x, pos.y + Time.deltaTime * speedUp, pos.z);
		if (pos.y > heightLimit) {
			DisableSelf ();
			Singleton<GameScene>.Instance.NextStep (-1);
		}
	}

	public void Fire (bool upOrDown)
	{
		isMoving = true;
		rigidbody.isKinematic = false;
		// The sign sets the direction and the magnitude keeps the inspector speed; for example,
		// speedUp 1 fired downward becomes -1.
		speedUp = (upOrDown ? 1 : -1) * Mathf.Abs(speedUp);
	}
	
	public void ShootApple(AppleMove apple){
		if (apple == null) {
			return;
		}
		this.apple = apple;
		
		// Kinematic mode and a trigger collider keep physics from pushing the pen, so it moves
		// with the fruit it is parented to.
		this.rigidbody.isKinematic = true;
		this.transform.parent = apple.transform;
		this.collider.isTrigger = true;
	}
}
