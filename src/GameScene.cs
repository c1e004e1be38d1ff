/*
 * Runs a round of the fruit-shooting game. It takes fruits and a pen from pooled instances, fires
 * the pen when a press on the background is released, scores hits, and picks sounds and effects
 * from which fruit kinds were hit. Start sizes the play area from the main camera and begins a
 * game. NextStep then either spawns the next fruit and pen or ends the game through UIManager;
 * PenMove calls it with -1 when a pen leaves the top. StartGame resets the score and hit counters
 * kept here.
 */
using UnityEngine;

public class GameScene : Singleton<GameScene> {

	public GameObject sceneBackground;
	public Material[] particleMaterials;
	public ObjectPooling particleFruitsNormal;
	public ObjectPooling particleFruitsBigger;
	public PenMove currentPen;

	private FruitsManager fruitsManager;
	private UIManager uiManager;

	private int score = 0;
	private int fruitsCount = 0;
	/// <summary>
	/// Bit flags for the fruit kinds hit since the last combo: 1 is APPLE, 2 is PINAPPLE and 3 is
	/// both.
	/// </summary>
	private int hitKindFlags = 0;
	private int appleCount = 0;
	private int pinappleCount = 0;
	/// <summary>
	/// Realtime point before which hit sounds and face animations are held back.
	/// </summary>
	private float nextSoundTime;
	private int lastFruitsType = -1;  //-1 null  0 normal  1 power
	
	protected override void Awake(){
		base.Awake ();
		
		fruitsManager = GetComponent<FruitsManager> ();
		uiManager = GetComponent<UIManager> ();
		UIEventListener.Get (sceneBackground).onPress = OnPress;
	}
	
	// Use this for initialization
	void Start () {
		GlobalDefine.init ();
		float mCamWidth = 0f, mCamHeight = 0f;
		GameHelper.GetWorldCamera2DWH (Camera.main, false, out mCamWidth, out mCamHeight);
		// The fruits manager gets the camera's half-height and half-width, its extents from the
		// centre.
		fruitsManager.SetHeightLimited (mCamHeight/2, mCamWidth/2);
		
		StartGame ();
	}
	
	public void StartGame() {
		Debug.Log ("start game:");
		fruitsManager.DisableAll ();
		fruitsCount = 0;
		score = 0;
		hitKindFlags = 0;
		appleCount = 0;
		pinappleCount = 0;
		uiManager.UpdateScore(0, false);
		
		GenerateNewFruits ();
		GeneratePen ();
	}
	
	private void GenerateNewFruits(){
		// The horizontal offset range is 2–3 while the score is under 20 and 3–4 after that.
		float RangeMin = 2f, RangeMax = 4f;
		if (score < 20) {
			RangeMax = 3f;
		} else {
			RangeMin = 3f;
		}
		// power fruits
		if (score > 0 && Random.value < 0.15f) {
			lastFruitsType = 1;
			float xPos = Random.Range (RangeMin, RangeMax);
			bool leftOrRight = (Random.value < 0.5f);
			AppleMove apple = fruitsManager.GetAvailableInstance (ObjectType.APPLE) as AppleMove;
			apple.SetOccurLeftOrRight (xPos, leftOrRight, new Vector3 (0, 3, 0));
			apple.moveType = 0;

			AppleMove pinapple = fruitsManager.GetAvailableInstance (ObjectType.PINAPPLE) as AppleMove;
			pinapple.SetOccurLeftOrRight (xPos, !leftOrRight, new Vector3 (0, -3, 0));
			pinapple.moveType = 0;
			return;
		}
		
		// normal fruits
		lastFruitsType = 0;
		ObjectType obType = ObjectType.APPLE;
		// fruitsCount cycles through 0, 1 and 2, so normal spawns run APPLE, PINAPPLE, APPLE and
		// then repeat; StartGame restarts the cycle.
		if (fruitsCount == 1) {
			obType = ObjectType.PINAPPLE;
		}
		fruitsCount = (fruitsCount + 1) % 3;
		
		AppleMove newMove = fruitsManager.GetAvailableInstance (obType) as AppleMove;
		// The first fruit of a game sits at offset 0 with moveType 0. Later fruits get a random
		// offset and an integer height from -3 to 2, since the int overload of Random.Range
		// excludes the maximum. Half of them also get a moveType of 1, 2 or 3.
		if (score == 0) {
			newMove.SetOccurLeftOrRight (0, Random.value > 0.5f, new Vector3 (0, -3, 0));
			newMove.moveType = 0;
		} else {
			newMove.SetOccurLeftOrRight (Random.Range (RangeMin, RangeMax), Random.value > 0.5f, new Vector3 (0, Random.Range (-3, 3), 0));
			if (Random.value < 0.5f) {
				newMove.moveType = 0;
			} else {
				newMove.moveType = Random.Range (1, 4);
			}
		}
	}
	
	private void GeneratePen(){
		currentPen = fruitsManager.GetAvailableInstance (ObjectType.PEN) as PenMove;
		// Each pen starts at y -10 and stays still until fired.
		currentPen.Reset (new Vector3 (0, -10, 0));
	}
	
	private void FirePen(){
		if (currentPen == null) {
			return;
		}
		
		uiManager.ShowTips (false);
		currentPen.Fire (true);
		// With currentPen cleared, further releases do nothing until GeneratePen supplies the next
		// pen.
		currentPen = null;
	}
	
	public void ShootApple(Vector3 shootPos, ObjectType fruitsType){
		GameObject obj = particleFruitsNormal.PlayParticleAtPosition(shootPos);
		Debug.Log ("=====shoot " + fruitsType + "particle=["+obj+"]");
		Singleton<SoundManager>.Instance.PlaySound (SoundIds.SOUND_SHOOT_OK);
		
		if (fruitsType == ObjectType.APPLE) {
			hitKindFlags |= 1;
			appleCount++;
			score += 2;
			// The particle object may be null. Material index 0 is used for APPLE and index 1 for
			// PINAPPLE.
			if (obj != null) {
				obj.renderer.sharedMaterial = particleMaterials[0];
			}
		} else if (fruitsType == ObjectType.PINAPPLE) {
			hitKindFlags |= 2;
			pinappleCount++;
			score += 2;
			if (obj != null) {
				obj.renderer.sharedMaterial = particleMaterials[1];
			}
		} else {
			score += 4;
		}
		
		// Outside the cooldown, a single kind plays its sound and a one-second face, then waits
		// 1.5s. Both kinds trigger the combo only once either count exceeds 1; it resets the flags
		// and counts and waits 2.5s. Within the cooldown, both counts drop by one, floored at 0.
		if (Time.realtimeSinceStartup > nextSoundTime) {
			if (hitKindFlags == 1) {
				Singleton<SoundManager>.Instance.PlaySound (SoundIds.SOUND_APPLE);
				nextSoundTime = Time.realtimeSinceStartup + 1.5f;
				uiManager.ShowFaceAnimation(1.0f);
			} else if (hitKindFlags == 2) {
				Singleton<SoundManager>.Instance.PlaySound (SoundIds.SOUND_PINAPPLE);
				nextSoundTime = Time.realtimeSinceStartup + 1.5f;
				uiManager.ShowFaceAnimation(1.0f);
			} else if (hitKindFlags == 3) {
				if(appleCount > 1 || pinappleCount>1){
					hitKindFlags = 0;
					appleCount=0;
					pinappleCount=0;
					Singleton<SoundManager>.Instance.PlaySound (SoundIds.SOUND_PPAP);
					nextSoundTime = Time.realtimeSinceStartup + 2.5f;
					uiManager.ShowFaceAnimation(2.0f);
					particleFruitsBigger.PlayParticleAtPosition(shootPos);
				}
			}
		} else {
			if(--appleCount < 0) {appleCount = 0;}
			if(--pinappleCount < 0) {pinappleCount = 0;}
		}		
		uiManager.UpdateScore (score, true);
	}
	
	public void NextStep(int penState){
		if (penState == 1) {
			// After a power pair, the first successful pen only resets lastFruitsType. That hands
			// out another pen without spawning a new fruit.
			if (lastFruitsType == 0) {
				GenerateNewFruits ();
			} else {
				lastFruitsType = 0;
			}
			
			GeneratePen ();
		} else if (penState == -1) {
			Singleton<SoundManager>.Instance.PlaySound (SoundIds.SOUND_SHOOT_MISS);
			uiManager.GameOver ();
		} 
	}
	
	private void OnPress(GameObject go, bool pressed){
		// The pen fires on release, not on press.
		if (pressed) {
			return;
		}
		FirePen ();
	}
}
