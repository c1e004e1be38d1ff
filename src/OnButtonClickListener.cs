/// <summary>
/// Takes UI events; UIStateManager passes them to the current state only while it is enabled.
/// </summary>
public interface OnButtonClickListener
{
	void OnButtonClick(string buttonName, int buttonId);
}
