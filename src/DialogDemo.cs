/*
 * Demo dialog whose close button, given id 10001, dismisses it through the base Dismiss path.
 */
using UnityEngine;

public class DialogDemo : Dialog, OnButtonClickListener
{
	public static string DialogName = "DialogDemo";

	public UIButton buttonClose;

	public override string Key()
	{
		return DialogName;
	}

	public override void Awake()
	{
		base.Awake();
		// Passes buttonClose, id 10001 and this dialog to GameHelper; OnButtonClick matches that
		// same id.
		GameHelper.InitButtonClickListener(buttonClose, 10001, this);
	}

	public override void Init(int panelDepth)
	{
		base.Init(panelDepth);
	}

	public void OnButtonClick(string buttonName, int buttonId)
	{
		switch (buttonId)
		{
		// Any other id is ignored.
		case 10001:
			Dismiss();
			break;
		}
	}
}
