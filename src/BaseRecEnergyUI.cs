/*
 * Binds widgets from a hierarchy already under this transform to fields and wires two get buttons
 * to ButtonClickHandler. Unlike the UIBase screens, it loads no prefab and calls no base method.
 */
using UnityEngine;

public class BaseRecEnergyUI : UITemplate
{
	public UIZoomButton btnGet;

	public UIEventListener btnGetListener;

	public UILabel real_Cost;

	public UIZoomButton btnGet1;

	public UIEventListener btnGet1Listener;

	public UILabel notice;

	public UILabel label6;

	public UITexture itemPic;

	public UIRichText itemDes;

	public Transform timeInfo;

	public UILabel timeValue;

	protected override void Initialite()
	{
		Transform transform = base.transform;
		btnGet = ObjectUtil.Find<UIZoomButton>("GameObject/btn1/btnGet", transform);
		if (btnGet != null)
		{
			btnGetListener = UIEventListener.Get(btnGet.gameObject);
			btnGetListener.onClick = ButtonClickHandler;
		}
		real_Cost = ObjectUtil.Find<UILabel>("GameObject/btn1/Real_Cost", transform);
		// This button is also named btnGet. Only its parent, btn2 rather than btn1, separates the
		// two paths, and both buttons share one click handler.
		btnGet1 = ObjectUtil.Find<UIZoomButton>("GameObject/btn2/btnGet", transform);
		if (btnGet1 != null)
		{
			btnGet1Listener = UIEventListener.Get(btnGet1.gameObject);
			btnGet1Listener.onClick = ButtonClickHandler;
		}
		notice = ObjectUtil.Find<UILabel>("GameObject/Notice", transform);
		label6 = ObjectUtil.Find<UILabel>("GameObject/Labels/Label6", transform);
		itemPic = ObjectUtil.Find<UITexture>("GameObject/ItemPic", transform);
		itemDes = ObjectUtil.Find<UIRichText>("GameObject/ItemDes", transform);
		timeInfo = ObjectUtil.Find<Transform>("GameObject/TimeInfo", transform);
		timeValue = ObjectUtil.Find<UILabel>("GameObject/TimeInfo/TimeValue", transform);
	}
}
