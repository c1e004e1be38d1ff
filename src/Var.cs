public class Var
{
	/// <summary>
	/// False: the view keeps a fixed 18 unit width and its height follows the screen.
	/// </summary>
	public static bool FIXED_HEIGHT = false;
}
