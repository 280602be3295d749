/*
 * Loads the relation-info prefab, binds a confirm button, a title label and six Relation title and
 * value label pairs, then calls the base Initialite.
 */
using UnityEngine;

public class BaseRelationInfoUI : UIBase
{
	public UIZoomButton btnConfirm;

	public UIEventListener btnConfirmListener;

	public UILabel title1;

	public UILabel value1;

	public UILabel title2;

	public UILabel value2;

	public UILabel title3;

	public UILabel value3;

	public UILabel title4;

	public UILabel value4;

	public UILabel title5;

	public UILabel value5;

	public UILabel title6;

	public UILabel value6;

	public UILabel title;

	protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
	{
		Transform transform = base.transform;
		UIBase.LoadUIPrefab((assetId == null) ? "Prefabs/Gui/RelationInfoUI" : assetId, transform, false);
		// Unlike the other screens, lookups here use the non-generic Find followed by
		// GetComponent, with no null checks. Every path must therefore exist in the prefab, or
		// initialisation fails at the first missing one.
		btnConfirm = ObjectUtil.Find("BtnConfirm", transform).GetComponent<UIZoomButton>();
		// The listener is wired unconditionally, so BtnConfirm must carry a UIZoomButton.
		btnConfirmListener = UIEventListener.Get(btnConfirm.gameObject);
		btnConfirmListener.onClick = ButtonClickHandler;
		// Pair n lives under Relation n, for example Relation3/Title3 and Relation3/Value3.
		title1 = ObjectUtil.Find("Relation1/Title1", transform).GetComponent<UILabel>();
		value1 = ObjectUtil.Find("Relation1/Value1", transform).GetComponent<UILabel>();
		title2 = ObjectUtil.Find("Relation2/Title2", transform).GetComponent<UILabel>();
		value2 = ObjectUtil.Find("Relation2/Value2", transform).GetComponent<UILabel>();
		title3 = ObjectUtil.Find("Relation3/Title3", transform).GetComponent<UILabel>();
		value3 = ObjectUtil.Find("Relation3/Value3", transform).GetComponent<UILabel>();
		title4 = ObjectUtil.Find("Relation4/Title4", transform).GetComponent<UILabel>();
		value4 = ObjectUtil.Find("Relation4/Value4", transform).GetComponent<UILabel>();
		title5 = ObjectUtil.Find("Relation5/Title5", transform).GetComponent<UILabel>();
		value5 = ObjectUtil.Find("Relation5/Value5", transform).GetComponent<UILabel>();
		title6 = ObjectUtil.Find("Relation6/Title6", transform).GetComponent<UILabel>();
		value6 = ObjectUtil.Find("Relation6/Value6", transform).GetComponent<UILabel>();
		title = ObjectUtil.Find("Title", transform).GetComponent<UILabel>();
		base.Initialite(buttonType, tips);
	}
}
