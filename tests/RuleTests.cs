/*
 * Checks, one rule per test, the behaviour the jobs rest on. These cover fruit speeds and pairs as
 * the score rises, the particle and pen pools, SelfDisable timing, the UI state manager's
 * exit-then-enter order and way back, event delivery, the Utils and ButtonIds helpers, and
 * GameHelper's sizing, moving, animation and audio. The two nested screens write to the static
 * log, which the state and event tests clear first.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on.
/// </summary>
public class RuleTests : SceneTest
{
	[Fact]
	public void FruitsSwingFasterFromTwentyPointsAndAPairBringsNoNewFruitOnItsFirstHit()
	{
		bool pairSeen = false;
		while (Example.uiManager.scoreCurrent.text != "30") {
			// At a player's pace, so that falling fruits leave the pools some free pens.
			Wait(1f);
			AppleMove[] before = Fruits();
			Shoot(true);
			int score = int.Parse(Example.uiManager.scoreCurrent.text);
			AppleMove[] added = Fruits().Except(before).ToArray();
			// When two unshot fruits are on screen before a hit, the hit adds no new fruit.
			if (before.Length == 2) {
				pairSeen = true;
				Assert.Empty(added);
			}
			foreach (AppleMove fruit in added) {
				// The score is read after the hit, so a hit that reaches 20 already expects a new
				// fruit's speed between 3 and 4.
				Assert.InRange(fruit.speed, score < 20 ? 2f : 3f, score < 20 ? 3f : 4f);
				Assert.InRange(fruit.moveType, 0, 3);
			}
		}
		Assert.True(pairSeen);
	}

	[Fact]
	public void PoolsHandOutFreeCopiesAndTakeThemBackWhenDone()
	{
		ObjectPooling particles = Example.gameScene.particleFruitsNormal;
		GameObject[] played = Enumerable.Range(0, particles.poolSize).Select(i => particles.PlayParticleAtPosition(Vector3.up * i)).ToArray();
		Assert.Equal(played.Length, played.Distinct().Count());
		Assert.Equal(Vector3.up * 2, played[2].transform.position);
		Assert.Null(particles.PlayParticleAtPosition(Vector3.zero));
		Wait(0.25f);
		Assert.All(played, p => Assert.True(p.activeSelf));
		Wait(0.1f);
		Assert.All(played, p => Assert.False(p.activeSelf));
		// Once every copy has switched off, between 0.25 and 0.35 s, the first copy is handed out
		// first again.
		Assert.Same(played[0], particles.PlayParticleAtPosition(Vector3.zero));

		FruitsManager fruits = Singleton<FruitsManager>.Instance;
		ObjectPool pen = fruits.GetAvailableInstance(ObjectType.PEN);
		// Reset puts the pen in use, so the next request gets a different one; DisableSelf frees
		// it again.
		pen.Reset(Vector3.zero);
		Assert.NotSame(pen, fruits.GetAvailableInstance(ObjectType.PEN));
		pen.DisableSelf();
		Assert.False(pen.gameObject.activeSelf);
		Assert.Same(pen, fruits.GetAvailableInstance(ObjectType.PEN));
	}

	[Fact]
	public void SelfDisableSwitchesOffOnceDestoryTimeHasPassed()
	{
		SelfDisable effect = new GameObject("effect").AddComponent<SelfDisable>();
		effect.isUsing = true;
		Wait(0.25f);
		Assert.True(effect.gameObject.activeSelf);
		Wait(0.1f);
		Assert.False(effect.gameObject.activeSelf || effect.isUsing);
	}

	/// <summary>
	/// The log is static so that both nested screens can write to it; each entry is the
	/// GameObject's name followed by the call.
	/// </summary>
	static List<string> log = new List<string>();

	class NormalScreen : UINormalState
	{
		public override void Enter(UIState preState, bool isBack, params object[] objects) { log.Add(name + (isBack ? " back" : " enter")); }
		public override void Exit(UIState nextState, bool isBack, params object[] objects) { log.Add(name + " exit"); }
		public override void OnButtonClick(string buttonName, int buttonId) { log.Add(name + " " + buttonName); }
	}

	class CoroutineScreen : UICoroutineState
	{
		public override void Enter(UIState preState, bool isBack, params object[] objects) { log.Add(name + (isBack ? " back" : " enter")); }
		public override void Exit(UIState nextState, bool isBack, params object[] objects) { log.Add(name + " exit"); }
		public override void OnButtonClick(string buttonName, int buttonId) { log.Add(name + " " + buttonName); }
	}

	[Fact]
	public void StatesExitThenEnterAndGoBackWithoutLooping()
	{
		log.Clear();
		UIStateManager manager = Singleton<UIStateManager>.Instance;
		UIState home = new GameObject("home").AddComponent<NormalScreen>();
		UIState game = new GameObject("game").AddComponent<CoroutineScreen>();
		manager.ChangeState(home, false);
		Assert.True(manager.CurrentState == home && home.Enable);

		manager.ChangeState(game, false);
		Assert.Equal(new[] { "home enter", "home exit", "game enter" }, log);
		Assert.True(manager.CurrentState == game && game.PreState == home && !game.Enable);
		Wait(Example.FRAME);
		Assert.True(game.Enable);

		manager.ChangeState(game.PreState, true);
		// Going back waits out game.animTime: just before it no new entry is logged, and just
		// after it game exits and home is entered as a return.
		Wait(game.animTime - 0.05f);
		Assert.Equal(3, log.Count);
		Wait(0.1f);
		Assert.Equal(new[] { "game exit", "home back" }, log.Skip(3));
		// Going back clears home's previous state rather than setting it to game.
		Assert.True(manager.CurrentState == home && home.PreState == null);
	}

	[Fact]
	public void EventsReachTheListenersAndTheCurrentStateOnceItIsEnabled()
	{
		log.Clear();
		UIEventManager events = Singleton<UIEventManager>.Instance;
		UIEventManager.EventListener listener = (name, id) => log.Add("listener " + name + id);
		events.RegisterListener(listener);
		Singleton<UIStateManager>.Instance.ChangeState(new GameObject("game").AddComponent<CoroutineScreen>(), false);
		// The screen is not yet enabled when "play" is sent, so only the listener logs it. After
		// one frame both log "menu", listener first. After the listener is unregistered, only the
		// screen logs "pause".
		events.HandleEvent("play", 1);
		Wait(Example.FRAME);
		events.HandleEvent("menu", 2);
		events.UnRegisterListener(listener);
		events.HandleEvent("pause", 3);

		Assert.Equal(new[] { "game enter", "listener play1", "listener menu2", "game menu", "game pause" }, log);
	}

	[Fact]
	public void UtilsAndButtonIdsFormatAndMapValues()
	{
		// Maps 5 in 0..10 onto 100..200, giving 150; with the range reversed, -5 lies past 0 and
		// clamps to 200.
		Assert.Equal(150f, Utils.ClampScale(5, 0, 10, 100, 200));
		Assert.Equal(200f, Utils.ClampScale(-5, 10, 0, 100, 200));
		// 3725 s is 1 h 2 min 5 s; the minute form keeps only the minutes within the hour, so 62
		// minutes show as 02.
		Assert.Equal("01:02:05", Utils.FormatTimeWithHour(3725));
		Assert.Equal("02:05", Utils.FormatTimeWithMinute(3725));
		Assert.Equal(new[] { "12.3", "0.5" }, new[] { Utils.GetFloatString(-12.37f), Utils.GetFloatString(0.5f) });
		Assert.Equal(new[] { 4, 1 }, new[] { Utils.GetNext(0, -1, 5), Utils.GetNext(4, 2, 5) });
		// Channels are scaled by 255 and truncated, so 0.5 gives 127; alpha defaults to 1, written
		// as 255.
		Assert.Equal("255#127#0#255", Utils.ColorToString(new Color(1f, 0.5f, 0f)));
		Assert.Equal(new Color(1f, 0f, 0f, 1f), Utils.StringToColor("255#0#0#255"));
		Assert.Equal(Color.black, Utils.StringToColor(""));
		Assert.True(Utils.isNull(null) && Utils.isNull("") && !Utils.isNull("x"));
		Assert.Equal(new[] { -1, -1 }, new[] { ButtonIds.GetButtonId("unknown"), ButtonIds.GetButtonId(null) });
		Assert.Null(ButtonIds.GetButtonName(100));
	}

	class Arrival : MonoBehaviour
	{
		public bool arrived;

		void Arrived() { arrived = true; }
	}

	[Fact]
	public void GameHelperSizesTheWorldAndMovesAndPlays()
	{
		GameHelper.GetWorldCamera2DWH(Camera.main, true, out float width, out float height);
		// On the 1080 by 1920 screen, a height of 32 gives a width of 32 × 1080 / 1920 = 18, and
		// the call sets the orthographic size to half the height.
		Assert.Equal((18f, 32f, 16f), (width, height, Camera.main.orthographicSize));
		GameHelper.GetWorldCamera2DWH(null, true, out width, out height);
		Assert.Equal((0f, 0f), (width, height));

		GameObject mover = GameHelper.CreateEmptyGameObject(null, "mover");
		Arrival arrival = mover.AddComponent<Arrival>();
		GameHelper.MoveToPosition(mover, Vector3.zero, new Vector3(4, 0, 0), iTween.EaseType.linear, 0.5f, 1f, "Arrived");
		Wait(1f);
		// The mover is halfway at 1 s and done by 1.55 s, which fits a 0.5 s delay followed by a 1
		// s move along x.
		Assert.InRange(mover.transform.position.x, 1.8f, 2.2f);
		Assert.False(arrival.arrived);
		Wait(0.55f);
		Assert.Equal(new Vector3(4, 0, 0), mover.transform.position);
		Assert.True(arrival.arrived);

		Animation animation = mover.AddComponent<Animation>();
		GameHelper.PlayUICenterInOutAnimation(animation, true, false);
		Assert.True(animation.IsPlaying("UICenterIn2"));
		GameHelper.PlayUIBottomInOutAnimation(animation, false);
		Assert.True(animation.IsPlaying("UIBottomOut"));

		// The 0.5 s clip plays at once, and its object is switched off by 0.55 s.
		AudioSource source = GameHelper.CreateAudioSource(mover.transform, "ping", 1f, 1f, new AudioClip { name = "ping", length = 0.5f }, false, true, true);
		Assert.Equal(1, Count("sound: ping"));
		Wait(0.55f);
		Assert.False(source.gameObject.activeInHierarchy);
	}
}
