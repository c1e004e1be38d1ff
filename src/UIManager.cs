/*
 * Runs the game's NGUI screen. It handles buttons by listener id, keeps the score and best-score
 * labels backed by GamePreferences, and controls the tips, title, face animation and retry button.
 * It also makes ad calls through Platform. Awake wires the buttons and hides retry, Start applies
 * the saved sound setting, and Update shows ads once and measures the NGUI screen size once.
 * GameScene drives it through UpdateScore, ShowTips, ShowFaceAnimation and GameOver.
 */
using UnityEngine;
using System.Collections;

public class UIManager : MonoBehaviour, OnButtonClickListener
{
		
		public GameObject buttonMoreGame;
		public GameObject buttonSound;
		public GameObject buttonRetry;
		private UIButton buttonSoundBg;
		
		public UILabel scoreHighest;
		public UILabel scoreCurrent;
		public GameObject faceAnimator;

		public GameObject gameTitle;
		public GameObject textTips;

		private GameScene gameScene;
		private UIRoot uiRoot;
		private bool nguiScreenSizeCalced = false;
		private int gameTimes;
		
		private int frameCount = -1;
		/// <summary>
		/// Because this flag is static, the startup banner and interstitial run once per process
		/// even if the scene reloads.
		/// </summary>
		private static bool isFeatureViewShowed = false;
		/// <summary>
		/// These defaults are used until CalcNGUIWidthAndHeight runs on the first Update.
		/// </summary>
		private int nguiWidth = 1080;
		private int nguiHeight = 1920;
		
		void Awake ()
		{
				Application.targetFrameRate = 60;
				
				uiRoot = GetComponent<UIRoot> ();
				gameScene = GetComponent<GameScene> ();
				// Ids 11, 13 and 14 are the cases OnButtonClick switches on.
				GameHelper.InitButtonClickListener (buttonMoreGame, 11, this);
				GameHelper.InitButtonClickListener (buttonSound, 13, this);
				GameHelper.InitButtonClickListener (buttonRetry, 14, this);
				
				if (buttonSound != null) {
						buttonSoundBg = buttonSound.GetComponent<UIButton> ();
				}
				
				GameHelper.SetActive (buttonRetry, false);
		}
		
		void Start ()
		{
				//update sound status
				UpdateSoundStatus (GamePreferences.Instance.IsSoundOn);
		}

		public void GameOver(){
				GameHelper.SetActive (buttonRetry, true);
				// Retry slides up over 0.2s from half a screen below the centre to a quarter
				// below. With the default 1920 height, that is from -960 to -480.
				MoveUIPositionAnimation(buttonRetry, 0.2f, new Vector3(0,-nguiHeight/2,0), new Vector3(0, -nguiHeight/4, 0));
				gameTimes++;
				// An interstitial shows on every fourth game over: games 4, 8, 12 and so on,
				// counted per instance.
				if (gameTimes % 4 == 0) {
					Platform.ShowAdmobInterstitial();
				}
		}

		public void ShowTips(bool visible){
				GameHelper.SetActive (textTips, visible);
				GameHelper.SetActive (gameTitle, visible);
		}

		public void OnButtonClick (string buttonName, int buttonId)
		{
				Singleton<SoundManager>.Instance.PlaySound (SoundIds.SOUND_BUTTON);
				switch (buttonId) {
						case 11:
								Platform.ShowMoreGames ();
								break;
						case 13:
								UpdateSoundStatus (!GamePreferences.Instance.IsSoundOn);
								break;
						case 14:
								GameHelper.SetActive(buttonRetry, false);
								gameScene.StartGame();
								break;
				}
		}
		
		void Update ()
		{
				if (!isFeatureViewShowed) {
						frameCount++;
						// frameCount starts at -1, so this fires on the third Update, when it
						// reaches 2.
						if (frameCount > 1) {
								isFeatureViewShowed=true;
								Platform.ShowAdmobBanner();

								Platform.HideFakeLoading();  
				
								ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.HomeScreen);
						}
				}	

				if (!nguiScreenSizeCalced) {
						nguiScreenSizeCalced = true;
						CalcNGUIWidthAndHeight ();
				}
		}
		
		public void UpdateSoundStatus (bool isSoundOn)
		{
				// The saved flag and the SoundManager's own AudioSource are switched together.
				GamePreferences.Instance.IsSoundOn = isSoundOn;
				if (!isSoundOn) {
						Singleton<SoundManager>.Instance.audio.Stop ();
				} else {
						Singleton<SoundManager>.Instance.audio.Play ();
				}
			
				if (buttonSoundBg != null) {
						// Every button state gets the same sprite, so the icon stays the same when
						// pressed or hovered.
						string sprite = isSoundOn ? "sound0" : "sound1";
						buttonSoundBg.normalSprite = sprite;
						buttonSoundBg.disabledSprite = sprite;
						buttonSoundBg.pressedSprite = sprite;
						buttonSoundBg.hoverSprite = sprite;
				}
		}
		
		public void UpdateScore (int score, bool playAnimation)
		{
				// A score of 0 without animation comes from StartGame. It shows the tips and
				// title, shows the banner and hides the face.
				if (score == 0 && !playAnimation) {
						ShowTips (true);
						Platform.ShowAdmobBanner();
						GameHelper.SetActive(faceAnimator, false);
				}
				
				if (scoreCurrent != null) {
						scoreCurrent.text = string.Empty + score;
						if (playAnimation) {
								StartCoroutine (_PlayScaleAnimation (scoreCurrent.gameObject, 1.2f));
						}
				}
				
				// The best score is saved as soon as the current score passes it, not at game
				// over.
				int recordScore = GamePreferences.Instance.Score;
				if (score > recordScore) {
						GamePreferences.Instance.Score = score;
				}
				
				if (scoreHighest != null) {
						scoreHighest.text = "Best: " + GamePreferences.Instance.Score;
				}
		}
		
		
		void MoveUIPositionAnimation (GameObject go, float timeMove, Vector3 startPos, Vector3 endPos)
		{		
				go.transform.localPosition = startPos;
				TweenPosition twPos = TweenPosition.Begin (go, timeMove, endPos);
				twPos.usingAnimationCurve = false;
				// BackOut overshoots endPos slightly before settling.
				twPos.method = UITweener.Method.BackOut;
				twPos.xFactor = 1;
		}
		
		IEnumerator _PlayScaleAnimation (GameObject go, float finalScale)
		{
				TweenScale animation1 = TweenScale.Begin (go, 0.1f, new Vector3 (finalScale, finalScale, 1));
				animation1.usingAnimationCurve = false;
				animation1.method = UITweener.Method.Linear;
				animation1.xFactor = 1;
			
				// The 0.15s wait is longer than the 0.1s grow, so the label reaches 1.2 before
				// shrinking back to 1.
				yield return new WaitForSeconds (0.15f);
			
				TweenScale animation2 = TweenScale.Begin (go, 0.1f, new Vector3 (1, 1, 1));
				animation2.usingAnimationCurve = false;
				animation2.method = UITweener.Method.Linear;
				animation2.xFactor = 1;
		}
		
		public void ShowFaceAnimation(float time){
				GameHelper.SetActive (faceAnimator, true);
				faceAnimator.animation ["rotate"].wrapMode = WrapMode.PingPong;
				faceAnimator.animation.Play ("rotate");
				// A new call replaces the pending HideFace, so the face shows for the latest time.
				this.CancelInvoke ("HideFace");
				this.Invoke ("HideFace", time);
		}
		
		public void HideFace(){
				GameHelper.SetActive (faceAnimator, false);
		}
		
		void CalcNGUIWidthAndHeight ()
		{
				if (uiRoot == null) {
						return;
				}
				// Pixels are converted to NGUI units by the UIRoot's active height. For example,
				// activeHeight 1920 on a 720x1280 screen gives a ratio of 1.5, so 1920 by 1080.
				float ratio = uiRoot.activeHeight / (float)Screen.height;
				nguiHeight = Mathf.CeilToInt (Screen.height * ratio);
				nguiWidth = Mathf.CeilToInt (Screen.width * ratio);
		}
}
