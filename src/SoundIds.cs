/// <summary>
/// Indexes into SoundManager.clips.
/// </summary>
public class SoundIds
{
	/// <summary>
	/// Each value must match the position of its clip in the array Example builds.
	/// </summary>
	public const int SOUND_BUTTON = 0;
	public const int SOUND_SHOOT_OK = 1;
	public const int SOUND_APPLE = 2;
	public const int SOUND_PINAPPLE = 3;
	public const int SOUND_PPAP = 4;
	public const int SOUND_SHOOT_MISS = 5;
}
