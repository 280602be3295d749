/*
 * A help popup whose text and sizes are set by its caller through Init. It closes itself as soon
 * as the UI camera's last hit is on something other than the collider it was given.
 */
using UnityEngine;

public class AdventureHelpWindow : BaseAdventureHelpWindow, IForward, IModal
{
	private Collider collider;
	
	private bool flag;
    
	protected override void Initialite()
	{
		base.Initialite();
	}

	protected override void Terminate()
	{
		base.Terminate();
	}
	
	public void Init(Collider _collider, string txt, int bgWidth, int bgHeight, int txtWidth)
	{
		collider = _collider;
		adventureTxt.text = txt;
		backGround.width = bgWidth;
		backGround.height = bgHeight;
		adventureTxt.width = txtWidth;
	}

	private void Update()
	{
		Collider curr = UICamera.lastHit.collider;
		// flag makes sure the close is requested only once, even if Update runs again before the
		// window is gone.
		if (curr != collider && !flag)
		{
			flag = true;
			UIManager.Close<AdventureHelpWindow>();
		}
	}
}
