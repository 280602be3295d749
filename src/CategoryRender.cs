/*
 * Item renderer whose check sprite, found by child name on init, is shown only while the item is
 * selected.
 */
using UnityEngine;

public class CategoryRender : UITemplate
{
	public UISprite check;

	protected override void Initialite ()
	{
		base.Initialite ();
		check = ObjectUtil.Find ("Check1", transform).GetComponent<UISprite> ();
	}

	protected override void OnSelectChange (bool selected)
	{
		if (check != null) {
			check.gameObject.SetActive (selected);
		}
		base.OnDataChange (selected);
	}
}
