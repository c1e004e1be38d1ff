/*
 * Keeps three fixed pools of pre-built objects (four pens, four apples and four pineapples),
 * created once in Awake and parked at a distant position. GetAvailableInstance hands out the first
 * entry whose isUsing is false but does not set that flag. The caller must claim the object, as
 * AppleMove.Reset does, before asking again.
 */
using UnityEngine;

[System.Serializable]
public class ArrayIndexes {
	public int[] indexes;
}
public class FruitsManager : Singleton<FruitsManager> {
	public const int POOL_PEN_LENGTH = 4;
	public const int POOL_FRUITS_LENGTH = 4;

	public GameObject penPrefab;
	public GameObject applePrefab;
	public GameObject pinapplePrefab;

	/// <summary>
	/// This is the spawn point for every pooled object, and each one waits here inactive until it
	/// is reset.
	/// </summary>
	private Vector3 stackPosition = new Vector3(-9999, -9999, -9999);
	private ObjectPool[] penPooling = new ObjectPool[POOL_PEN_LENGTH];
	private ObjectPool[] applePooling = new ObjectPool[POOL_FRUITS_LENGTH];
	private ObjectPool[] pinapplePooling = new ObjectPool[POOL_FRUITS_LENGTH];

	/// <summary>
	/// Each prefab must carry an ObjectPool component. The three loops clone it, append the slot
	/// index to the name, deactivate it and mark it free.
	/// </summary>
	protected override void Awake() {
		base.Awake ();

		for (int i = 0; i < POOL_PEN_LENGTH; i++) {
			GameObject obj = Instantiate (penPrefab, stackPosition, Quaternion.identity) as GameObject;
			obj.name = penPrefab.name + i;
			ObjectPool script = obj.GetComponent<ObjectPool>();
			GameHelper.SetActive(script, false);
			penPooling[i] = script;
			penPooling[i].isUsing = false;
		}
		for (int i = 0; i < POOL_FRUITS_LENGTH; i++) {
			GameObject obj = Instantiate (applePrefab, stackPosition, Quaternion.identity) as GameObject;
			obj.name = applePrefab.name + i;
			ObjectPool script = obj.GetComponent<ObjectPool>();
			GameHelper.SetActive(script, false);
			applePooling[i] = script;
			applePooling[i].isUsing = false;
		}
		for (int i = 0; i < POOL_FRUITS_LENGTH; i++) {
			GameObject obj = Instantiate (pinapplePrefab, stackPosition, Quaternion.identity) as GameObject;
			obj.name = pinapplePrefab.name + i;
			ObjectPool script = obj.GetComponent<ObjectPool>();
			GameHelper.SetActive(script, false);
			pinapplePooling[i] = script;
			pinapplePooling[i].isUsing = false;
		}
	}

	/// <summary>
	/// Pens get only the height, while apples and pineapples also get the width. If a prefab's
	/// component is not PenMove or AppleMove, the as cast yields null and the call throws
	/// NullReferenceException.
	/// </summary>
	public void SetHeightLimited(float height, float width) {
		for (int i = 0; i < POOL_PEN_LENGTH; i++) {
			(penPooling[i] as PenMove).SetHeightLimit(height);
		}
		for (int i = 0; i < POOL_FRUITS_LENGTH; i++) {
			(applePooling[i] as AppleMove).SetHeightLimit(height, width);
		}
		for (int i = 0; i < POOL_FRUITS_LENGTH; i++) {
			(pinapplePooling[i] as AppleMove).SetHeightLimit(height, width);
		}
	}
	
	/// <summary>
	/// Returns the lowest free slot of the matching pool, or null when all four are in use or the
	/// type is none of the three.
	/// </summary>
	public ObjectPool GetAvailableInstance(ObjectType type) {
		if (type == ObjectType.PEN) {
			for(int i = 0; i < POOL_PEN_LENGTH; i++) {
				if (!penPooling[i].isUsing){
					return penPooling[i];
				}
			}
		} else if (type == ObjectType.APPLE) {
			for(int i = 0; i < POOL_FRUITS_LENGTH; i++) {
				if (!applePooling[i].isUsing){
					return applePooling[i];
				}
			}
		} else if (type == ObjectType.PINAPPLE) {
			for(int i = 0; i < POOL_FRUITS_LENGTH; i++) {
				if (!pinapplePooling[i].isUsing){
					return pinapplePooling[i];
				}
			}
		}
		return null;
	}

	public void DisableAll() {
		for (int i = 0; i < POOL_PEN_LENGTH; i++) {
			penPooling[i].DisableSelf();
		}
		for (int i = 0; i < POOL_FRUITS_LENGTH; i++) {
			applePooling[i].DisableSelf();
		}
		for (int i = 0; i < POOL_FRUITS_LENGTH; i++) {
			pinapplePooling[i].DisableSelf();
		}
	}
}
