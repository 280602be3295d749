/*
 * Arena help dialog whose only added behaviour is that the close button shuts it through
 * UIManager.
 */
using UnityEngine;

public class ArenaHelp2UI : BaseArenaHelp2UI, IModal
{
	protected override void Initialite()
	{
		base.Initialite();
	}

	protected override void ButtonClickHandler(GameObject gameObj)
	{
		if (gameObj == btnClose.gameObject){
			UIManager.Close(this);			
		}
	}
}
