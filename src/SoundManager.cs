using UnityEngine;

/// <summary>
/// Plays the effects by SoundIds; its own AudioSource plays the music, which UIManager stops and
/// starts.
/// </summary>
public class SoundManager : Singleton<SoundManager>
{
	public AudioClip[] clips;

	/// <summary>
	/// Plays the clip once; nothing while sound is off.
	/// </summary>
	public void PlaySound(int id)
	{
		if (!GamePreferences.Instance.IsSoundOn)
		{
			return;
		}
		audio.PlayOneShot(clips[id]);
	}
}
