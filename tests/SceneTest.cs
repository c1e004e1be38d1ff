using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in engine keeps one static scene and clock.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the example's scene with its own PlayerPrefs file and output, and clears it afterwards.
/// </summary>
public abstract class SceneTest : IDisposable
{
	protected readonly string prefsPath = Path.GetTempFileName();
	protected readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected SceneTest()
	{
		File.Delete(prefsPath);
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefsPath);
		Console.SetOut(output);
		Example.Load();
	}

	public void Dispose()
	{
		Engine.Quit();
		Console.SetOut(console);
		File.Delete(prefsPath);
	}

	protected static void Wait(float seconds) { Example.Run(FormattableString.Invariant($"wait {seconds}")); }

	protected int Count(string line) { return output.ToString().Split('\n').Count(l => l.Trim() == line); }

	protected static AppleMove[] Fruits() { return UnityEngine.Object.FindObjectsOfType<AppleMove>().Where(f => !f.shooted).ToArray(); }

	/// <summary>
	/// Waits for a moment when the pen, fired now, would (or would not) hit a fruit, taps, and runs
	/// the frames until it hits or the round ends. Aims from the fruits' public path fields and their last two positions.
	/// </summary>
	protected static void Shoot(bool hit)
	{
		for (int i = 0; i < 1200; i++) {
			Dictionary<AppleMove, Vector3> before = Fruits().ToDictionary(f => f, f => f.transform.position);
			Engine.Frame(Example.FRAME);
			PenMove pen = Example.gameScene.currentPen;
			if (pen != null && Fruits().All(before.ContainsKey)) {
				float closest = Fruits().Min(f => Closest(f, before[f], pen));
				if (hit ? closest < 1.3f : closest > 1.8f) {
					Example.Run("tap");
					while (Example.gameScene.currentPen == null && !Example.uiManager.buttonRetry.activeSelf) {
						Engine.Frame(Example.FRAME);
					}
					return;
				}
			}
		}
		throw new InvalidOperationException("no moment to shoot");
	}

	static float Closest(AppleMove f, Vector3 before, PenMove pen)
	{
		Vector3 now = f.transform.position;
		float closest = float.MaxValue;
		for (int j = 1; j < 120; j++) {
			float a = f.speed * j * Example.FRAME;
			Vector3 at;
			if (f.moveType == AppleMove.MOVE_TYPE_CIRCLE) {
				float th = (float)Math.Acos(Math.Clamp(now.x / f.l, -1f, 1f)) * (now.x <= before.x ? 1 : -1);
				at = new Vector3(f.l * Mathf.Cos(th + a), now.y - f.h * Mathf.Sin(th) + f.h * Mathf.Sin(th + a), 0);
			} else {
				float th = (float)Math.Asin(Math.Clamp(now.x / f.l, -1f, 1f));
				th = now.x < before.x ? Mathf.PI - th + a : th + a;
				float figure = f.h * Mathf.Sin(th) * Mathf.Cos(th);
				at = new Vector3(f.l * Mathf.Sin(th), f.moveType == 1 ? figure : f.moveType == 2 ? -figure : now.y, 0);
			}
			Vector3 penAt = pen.transform.position + Vector3.up * pen.speedUp * j * Example.FRAME;
			closest = Math.Min(closest, Vector3.Distance(at, penAt));
		}
		return closest;
	}
}
