/*
 * Scales this object's GUITexture pixel inset by GlobalDefine.screenScale on each axis when it
 * starts.
 */
using UnityEngine;

public class PicFitScreen : MonoBehaviour
{
	/// <summary>
	/// Shared by every instance, so GlobalDefine.init runs only for the first one to start.
	/// </summary>
	public static bool flag;

	private void Start()
	{
		if (!flag)
		{
			GlobalDefine.init();
		}
		flag = true;
		// For example, with a scale of (2, 1.5), an inset of (10, 20, 100, 50) becomes (20, 30,
		// 200, 75).
		float x = base.guiTexture.pixelInset.x * GlobalDefine.screenScale.x;
		float y = base.guiTexture.pixelInset.y * GlobalDefine.screenScale.y;
		float width = base.guiTexture.pixelInset.width * GlobalDefine.screenScale.x;
		float height = base.guiTexture.pixelInset.height * GlobalDefine.screenScale.y;
		base.guiTexture.pixelInset = new Rect(x, y, width, height);
	}
}
