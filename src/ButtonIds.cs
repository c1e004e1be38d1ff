/*
 * Maps button names to numeric ids and back, offsetting each array index by 100 so names and ids
 * convert in both directions through the same buttonNames array.
 */
using System.Collections.Generic;

public class ButtonIds
{
	private const int BUTTON_INDEX_BASE = 100;

	private static string[] buttonNames = new string[0];

	private static Dictionary<string, int> buttonDict = new Dictionary<string, int>();

	/// <summary>
	/// Set after the first GetButtonId call fills buttonDict, so the dictionary is built only once.
	/// </summary>
	private static bool init = false;

	public static int GetButtonId(string buttonName)
	{
		if (buttonName == null)
		{
			return -1;
		}
		if (!init)
		{
			// A duplicate name in buttonNames would make Add throw here on the first lookup.
			for (int i = 0; i < buttonNames.Length; i++)
			{
				buttonDict.Add(buttonNames[i], i + BUTTON_INDEX_BASE);
			}
			init = true;
		}
		int value = -1;
		if (!buttonDict.TryGetValue(buttonName, out value))
		{
			return -1;
		}
		return value;
	}

	public static string GetButtonName(int buttonIndex)
	{
		// Undoes the offset, for example 102 becomes index 2; ids below 100 or past the array give
		// null.
		buttonIndex -= BUTTON_INDEX_BASE;
		if (buttonIndex < 0 || buttonIndex >= buttonNames.Length)
		{
			return null;
		}
		return buttonNames[buttonIndex];
	}
}
