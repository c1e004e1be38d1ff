/*
 * Plays the example's scene as a player would, with one job per test. Each test starts from the
 * scene that SceneTest loads with an empty PlayerPrefs file and a captured console. It issues
 * commands through Example.Run, Wait and Shoot, then checks UI text, transforms, pools and the
 * lines the stubs print for sounds and Android calls. Count reads the whole test's output, so
 * counts add up across rounds and reloads within one test. The first test starts the example as
 * its own dotnet process instead, because what it checks happens only once per run of the program.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job, through the example's scene as a player would use it.
/// </summary>
public class JobTests : SceneTest
{
	[Fact]
	public void RoundStartsAndTheThirdFrameShowsTheBannerAndAdsOncePerRun()
	{
		// The banner and ads show once per run of the program, so this job runs the example itself.
		var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll")) { RedirectStandardInput = true, RedirectStandardOutput = true };
		// The child process uses this test's temporary prefs file, so it neither reads nor leaves
		// playerprefs.txt in the working folder.
		start.Environment["PLAYERPREFS_PATH"] = prefsPath;
		using Process example = Process.Start(start);
		example.StandardInput.Write("wait 0.017\nwait 0.017\nwait 1\n");
		// Closing standard input ends the command list, and ReadToEnd then collects everything
		// until the example closes its output.
		example.StandardInput.Close();
		string[] lines = example.StandardOutput.ReadToEnd().Split('\n').Select(l => l.Trim()).ToArray();
		example.WaitForExit();
		// These are the indices of the status lines, which start with "score "; the asserts below
		// need at least four of them.
		int[] status = Enumerable.Range(0, lines.Length).Where(i => lines[i].StartsWith("score ")).ToArray();

		Assert.Equal("score 0 | Best: 0 | retry hidden | tips shown | dialog hidden | pen (0.0, -10.0, 0.0) | APPLE (0.0, -3.0, 0.0)", lines[status[0]]);
		// The lines strictly between the second and third status lines, which come from the second
		// wait, must be the feature view, the end of the fake loading and the home-screen
		// interstitial, in that order.
		Assert.Equal(new[] { "android: internalShowFeatureView", "android: internalHideFakeLoading", "chartboost: interstitial HomeScreen" }, lines[(status[1] + 1)..status[2]]);
		// The interstitial line appears exactly once in the whole run, so the last, one-second
		// wait does not show it again.
		Assert.Single(lines, "chartboost: interstitial HomeScreen");
		Assert.Equal(lines[status[0]], lines[status[3]]);
	}

	[Fact]
	public void HitScoresAndTheFruitDropsWithThePenBackToThePools()
	{
		AppleMove fruit = Fruits().Single();
		PenMove pen = Example.gameScene.currentPen;
		Example.Run("tap");
		// Runs one frame at a time until the tapped pen lands and the score leaves 0.
		while (Example.uiManager.scoreCurrent.text == "0") {
			Wait(Example.FRAME);
		}

		Assert.Equal("2", Example.uiManager.scoreCurrent.text);
		Assert.Equal(1, Count("sound: shoot_ok"));
		// A hit parents the pen to the fruit it struck.
		Assert.Same(fruit.transform, pen.transform.parent);
		GameObject particle = UnityEngine.Object.FindObjectsOfType<ParticleSysSelfDisable>().Single().gameObject;
		Assert.Same(Example.gameScene.particleMaterials[0], particle.renderer.sharedMaterial);
		Wait(0.1f);
		// The score label grows past 1.1 times its size by 0.1 s and is back to exactly 1 by 0.4
		// s.
		Assert.True(Example.uiManager.scoreCurrent.transform.localScale.x > 1.1f);
		Wait(0.3f);
		Assert.Equal(1f, Example.uiManager.scoreCurrent.transform.localScale.x);
		Assert.Equal(new Vector3(0, -10, 0), Example.gameScene.currentPen.transform.position);
		Assert.NotSame(pen, Example.gameScene.currentPen);
		Assert.NotSame(fruit, Fruits().Single());
		Wait(3f);
		// Three seconds later the struck fruit and the spent pen are both switched off and out of
		// use, so the pools can hand them out again.
		Assert.False(fruit.isUsing || fruit.gameObject.activeSelf || pen.isUsing || pen.gameObject.activeSelf);
		Assert.True(pen.transform.position.y < -18f);
	}

	[Fact]
	public void MissEndsTheRoundAndEveryFourthGameOverShowsAnInterstitial()
	{
		for (int round = 1; round <= 4; round++) {
			Shoot(true);
			Shoot(false);
			Assert.Equal(round, Count("sound: shoot_miss"));
			Assert.True(Example.uiManager.buttonRetry.activeSelf);
			Assert.Equal(new Vector3(0, -960, 0), Example.uiManager.buttonRetry.transform.localPosition);
			Wait(0.3f);
			Assert.Equal(new Vector3(0, -480, 0), Example.uiManager.buttonRetry.transform.localPosition);
			// Count is cumulative across the four rounds, so this checks that the interstitial
			// shows at the fourth game over and not before.
			Assert.Equal(round == 4 ? 1 : 0, Count("android: internalShowInterstitial"));
			Example.Run("click retry");
		}
	}

	[Fact]
	public void RetryStartsANewRound()
	{
		Shoot(true);
		Shoot(false);
		Example.Run("click retry");

		Assert.StartsWith("score 0 | Best: 2 | retry hidden | tips shown | dialog hidden | pen (0.0, -10.0, 0.0) | APPLE (0.0, -3.0, 0.0)", Example.Status());
		Assert.Single(UnityEngine.Object.FindObjectsOfType<PenMove>());
		Assert.Single(UnityEngine.Object.FindObjectsOfType<AppleMove>());
	}

	[Fact]
	public void AppleThenPinappleThenAppleAgainPlaysTheCombo()
	{
		Shoot(true);
		Wait(2f);
		Shoot(true);
		Wait(2f);
		Shoot(true);

		Assert.Equal(new[] { 1, 0, 1 }, new[] { Count("sound: apple"), Count("sound: pinapple"), Count("sound: ppap") });
		Assert.Matches("shoot APPLE.*shoot PINAPPLE.*shoot APPLE", output.ToString().Replace("\n", " "));
		Assert.Contains(UnityEngine.Object.FindObjectsOfType<ParticleSysSelfDisable>(), p => p.name == "particleFruitsBigger(Clone)");
		Wait(1.9f);
		Assert.True(Example.uiManager.faceAnimator.activeSelf && Example.uiManager.faceAnimator.animation.IsPlaying("rotate"));
		Wait(0.2f);
		Assert.False(Example.uiManager.faceAnimator.activeSelf);
	}

	[Fact]
	public void BestScoreIsSavedAsItIsPassedAndShowsAfterARestart()
	{
		Shoot(true);
		Assert.Equal("Best: 2", Example.uiManager.scoreHighest.text);
		// Reloading in the same process keeps the environment variable, so the new scene reads the
		// same prefs file.
		Engine.Quit();
		Example.Load();

		Assert.StartsWith("score 0 | Best: 2 |", Example.Status());
	}

	[Fact]
	public void SoundSwitchSilencesMusicAndHitsAndOutlivesARestart()
	{
		Example.Run("click sound");
		Assert.False(Singleton<SoundManager>.Instance.audio.isPlaying);
		Shoot(true);
		Assert.Equal(0, Count("sound: shoot_ok"));
		Engine.Quit();
		Example.Load();
		UIButton button = Example.buttons["sound"].GetComponent<UIButton>();
		Assert.False(Singleton<SoundManager>.Instance.audio.isPlaying);
		Assert.Equal("sound1", button.normalSprite);

		Example.Run("click sound");
		Assert.True(Singleton<SoundManager>.Instance.audio.isPlaying);
		Assert.Equal("sound0", button.normalSprite);
		Assert.Equal(2, Count("sound: music"));
	}

	[Fact]
	public void MoreButtonAsksForMoreGamesWhileItIsEnabled()
	{
		GameObject more = Example.buttons["more"];
		GameHelper.EnableButton(more, false);
		Example.Run("click more");
		Assert.Equal(UIButtonColor.State.Disabled, more.GetComponent<UIButton>().state);
		Assert.Equal(0, Count("android: internalMoreGames"));

		GameHelper.EnableButton(more, true);
		Example.Run("click more");
		Assert.Equal(1, Count("android: internalMoreGames"));
	}

	[Fact]
	public void BackgroundColoursCycleAndThePictureFitsTheScreen()
	{
		// A second load, whose shared material already has the colour shader.
		Engine.Quit();
		Example.Load(540, 960);
		Material material = Example.background.renderer.sharedMaterial;
		Color fog = material.GetColor("_FogColor"), sky = material.GetColor("_SkyColor");
		Wait(1f);

		Assert.NotEqual(fog, material.GetColor("_FogColor"));
		Assert.NotEqual(sky, material.GetColor("_SkyColor"));
		Assert.Equal(new Rect(0, 0, 540, 960), Example.picture.GetComponent<GUITexture>().pixelInset);
	}

	[Fact]
	public void DialogClosesWithItsAnimationAndLeavesTheStateManager()
	{
		bool finished = false;
		DialogDemo dialog = Example.dialogDemo;
		Example.Run("dialog");
		dialog.SetOnFinished(new EventDelegate(() => finished = true));
		Assert.True(Singleton<UIStateManager>.Instance.IsDialogOpen(DialogDemo.DialogName));

		Example.Run("click close");
		Assert.True(dialog.IsDismissing());
		// The dialog leaves the state manager as soon as close is clicked, before its closing
		// animation ends.
		Assert.False(Singleton<UIStateManager>.Instance.IsDialogOpen(DialogDemo.DialogName));
		Wait(0.1f);
		Assert.True(dialog.gameObject.activeSelf && dialog.transform.localScale.x < 1f);
		Wait(0.2f);
		Assert.False(dialog.gameObject.activeSelf || dialog.IsDismissing());
		Assert.Equal(Vector3.one, dialog.transform.localScale);
		Assert.True(finished);
	}
}
