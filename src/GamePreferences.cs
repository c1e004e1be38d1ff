using UnityEngine;

/// <summary>
/// Settings kept in PlayerPrefs, read and written on each use.
/// </summary>
public class GamePreferences
{
	private const string KEY_SOUND = "sound_on";
	private const string KEY_SCORE = "best_score";

	private static GamePreferences instance;

	public static GamePreferences Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GamePreferences();
			}
			return instance;
		}
	}

	/// <summary>
	/// On by default.
	/// </summary>
	public bool IsSoundOn
	{
		get { return PlayerPrefs.GetInt(KEY_SOUND, 1) == 1; }
		set
		{
			PlayerPrefs.SetInt(KEY_SOUND, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// The best score, 0 by default.
	/// </summary>
	public int Score
	{
		get { return PlayerPrefs.GetInt(KEY_SCORE, 0); }
		set
		{
			PlayerPrefs.SetInt(KEY_SCORE, value);
			PlayerPrefs.Save();
		}
	}
}
