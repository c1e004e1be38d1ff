/*
 * Static helpers for empty-string checks, range remapping, time and number formatting, index
 * wrapping and converting colors to and from text.
 */
using System;
using UnityEngine;

public class Utils
{
	public static bool isNull(string x)
	{
		if (x == null || x.Equals(string.Empty))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Clamps ratio into the first range and maps it linearly onto the second, in either direction;
	/// for example, 5 in (0, 10) mapped to (100, 200) gives 150.
	/// </summary>
	public static float ClampScale(float ratio, float starta, float enda, float startb, float endb)
	{
		if (starta < enda)
		{
			ratio = Mathf.Clamp(ratio, starta, enda);
		}
		else
		{
			ratio = Mathf.Clamp(ratio, enda, starta);
		}
		ratio = (ratio - starta) / (enda - starta);
		return startb + ratio * (endb - startb);
	}

	public static string FormatTimeWithHour(long time)
	{
		// For example, 3725 seconds becomes "01:02:05".
		long hours = time / 3600;
		time %= 3600;
		long minutes = time / 60;
		long seconds = time % 60;
		return string.Format("{0:D2}", hours) + ":" + string.Format("{0:D2}", minutes) + ":" + string.Format("{0:D2}", seconds);
	}

	public static string FormatTimeWithMinute(int time)
	{
		// Drops whole hours first, so 3725 seconds gives "02:05".
		time %= 3600;
		int minutes = time / 60;
		int seconds = time % 60;
		return string.Format("{0:D2}", minutes) + ":" + string.Format("{0:D2}", seconds);
	}

	/// <summary>
	/// Drops the sign and truncates to one decimal place; for example, -12.37 becomes "12.3".
	/// </summary>
	public static string GetFloatString(float x)
	{
		x = Mathf.Abs(x);
		int num = (int)x;
		string text = string.Empty;
		if (num > 0)
		{
			do
			{
				// Digits come out least significant first and are reversed below.
				text += num % 10;
				num /= 10;
			}
			while (num > 0);
			string reversed = string.Empty;
			for (int i = text.Length - 1; i >= 0; i--)
			{
				reversed += text[i];
			}
			text = reversed;
		}
		else
		{
			text += '0';
		}
		text += ".";
		num = (int)((x - (int)x) * 10f);
		text += num;
		return text;
	}

	public static int GetNext(int current, int adder, int total)
	{
		// Wraps around in both directions; for example, current 0, adder -1, total 5 gives 4.
		return (current + adder + total) % total;
	}

	public static long GetTimeNow()
	{
		// Ticks are 100-nanosecond units, so dividing by ten million gives whole seconds of local
		// time.
		return DateTime.Now.Ticks / 10000000;
	}

	public static string ColorToString(Color color)
	{
		// Each channel is scaled to 0–255 and truncated, so (1, 0.5, 0, 1) becomes
		// "255#127#0#255".
		return string.Empty + (int)(color.r * 255f) + "#" + (int)(color.g * 255f) + "#" + (int)(color.b * 255f) + "#" + (int)(color.a * 255f);
	}

	public static Color StringToColor(string str)
	{
		if (str == null || str.Equals(string.Empty))
		{
			return Color.black;
		}
		// Expects four '#'-separated numbers in the format ColorToString writes.
		string[] parts = str.Split('#');
		float r = float.Parse(parts[0]) / 255f;
		float g = float.Parse(parts[1]) / 255f;
		float b = float.Parse(parts[2]) / 255f;
		float a = float.Parse(parts[3]) / 255f;
		return new Color(r, g, b, a);
	}
}
