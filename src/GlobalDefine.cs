using UnityEngine;

public class GlobalDefine
{
	private const float DESIGN_WIDTH = 1080f;
	private const float DESIGN_HEIGHT = 1920f;

	/// <summary>
	/// Screen size over the design size, set by init.
	/// </summary>
	public static Vector2 screenScale = new Vector2(1, 1);

	public static void init()
	{
		screenScale = new Vector2(Screen.width / DESIGN_WIDTH, Screen.height / DESIGN_HEIGHT);
	}
}
