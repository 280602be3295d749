/*
 * Modal panel that fills its list with the user's tower award list and a localized title, and
 * closes when the close button is clicked.
 */
using UnityEngine;

public class TowerTotalAwardListUI : BaseTowerTotalAwardListUI, IModal
{
	protected override void Initialite ()
	{
		base.Initialite ();
		list.setData (Profile.Instance.userTower.GetAwardList (),true);
		title.text =  Localization.Get ("success_challenge") ;
	}

	protected override void Terminate ()
	{
		base.Terminate ();
	}

	protected override void ButtonClickHandler (GameObject gameObj)
	{
		if (gameObj == btnClose.gameObject) {
			UIManager.Close (this);
		}
	}
}
