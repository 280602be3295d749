using UnityEngine;

/// <summary>
/// First-visit help of the blood battle, opened by BloodUI.ShowHelp. Like the arena, boss and
/// tower first-visit helps it reuses the BaseBloodHelp2UI layout with the text box and backgrounds
/// hidden. Like theirs, closing it reports the visit with user.isPop (RpcIspop type 4 sets
/// FIRST_JOIN_BLOOD).
/// </summary>
public class BloodHelpUI : BaseBloodHelp2UI, IModal
{
	protected override void Initialite()
	{
		base.Initialite();
		textBox.gameObject.SetActive(false);
		box.position = new Vector3(0f, 0f, 0f);
		useAlphaAnim = true;

		backGround0.gameObject.SetActive(false);
		backGround1.gameObject.SetActive(false);

		btnClose.transform.localPosition += Vector3.up * 30f;

		// Darkens the mask while open; Terminate restores it.
		UIManager.SetMaskLayerAlpha(0.8627451f);
		openHitPoint = new Vector3(0f, 0f, 1f);
	}

	protected override void Terminate()
	{
		UIManager.ResetMaskLayerAlpha();
		base.Terminate();
	}

	protected override void ButtonClickHandler(GameObject gameObj)
	{
		if (gameObj == btnClose.gameObject)
		{
			UIManager.Close(this);
			Main.instance.StartCoroutine(new RpcIspop(4).GetRequestEnum());
		}
	}
}
