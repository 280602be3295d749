using UnityEngine;

/// <summary>
/// Help page opened from the blood battle screen's help button; it only handles closing.
/// </summary>
public class BloodHelp2UI : BaseBloodHelp2UI, IModal
{
	protected override void Initialite()
	{
		base.Initialite();
	}

	protected override void ButtonClickHandler(GameObject gameObj)
	{
		if (gameObj == btnClose.gameObject)
		{
			UIManager.Close(this);
		}
	}
}
