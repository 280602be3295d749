/*
 * Binds a mail popup from its prefab. It has close and receive buttons, both routed to
 * ButtonClickHandler, a scrollable description with its text, and an accessory area whose award
 * group holds five item renders. Every lookup follows the prefab load, and the base initialization
 * runs last.
 */
using UnityEngine;

public class BaseMailPopUI : UIBase
{
	public UIZoomButton btnClose;
	public UIEventListener btnCloseListener;
	public UIZoomButton btnReceive;
	public UIEventListener btnReceiveListener;
	public UIDragScrollView desPanel;
	public UILabel desTxt;
	public UnityEngine.Transform accessory;
	public UISprite accessoryBG;
	public UIGroup awards;
	public ItemRender itemInfo1;
	public ItemRender itemInfo2;
	public ItemRender itemInfo5;
	public ItemRender itemInfo3;
	public ItemRender itemInfo4;
	public UIScrollBar scrollBar;
	public UILabel title;

	protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
	{
		UnityEngine.Transform anchor_Transform = transform;
		// A non-null assetId replaces the default prefab path, which must be loaded before any
		// lookup.
		UIBase.LoadUIPrefab(assetId == null ? "Prefabs/Gui/MailPopUI" : assetId, anchor_Transform, false);
		btnClose = ObjectUtil.Find<UIZoomButton>("BtnClose", anchor_Transform);
		// If a button's lookup returns null, its listener is not created and the Listener field
		// stays unset.
		if( btnClose != null )
		{
			btnCloseListener = UIEventListener.Get(btnClose.gameObject);
			btnCloseListener.onClick = new UIEventListener.VoidDelegate(ButtonClickHandler);
		}
		btnReceive = ObjectUtil.Find<UIZoomButton>("BtnReceive", anchor_Transform);
		if( btnReceive != null )
		{
			btnReceiveListener = UIEventListener.Get(btnReceive.gameObject);
			btnReceiveListener.onClick = new UIEventListener.VoidDelegate(ButtonClickHandler);
		}
		desPanel = ObjectUtil.Find<UIDragScrollView>("contents/DesPanel", anchor_Transform);
		desTxt = ObjectUtil.Find<UILabel>("contents/DesPanel/Info/desTxt", anchor_Transform);
		accessory = ObjectUtil.Find<UnityEngine.Transform>("contents/DesPanel/Info/accessory", anchor_Transform);
		accessoryBG = ObjectUtil.Find<UISprite>("contents/DesPanel/Info/accessory/accessoryBG", anchor_Transform);
		awards = ObjectUtil.Find<UIGroup>("contents/DesPanel/Info/accessory/Awards", anchor_Transform);
		// Each item field is bound by its own path, so the order of the fields does not matter:
		// itemInfoN always holds Awards/ItemInfoN.
		itemInfo1 = ObjectUtil.Find<ItemRender>("contents/DesPanel/Info/accessory/Awards/ItemInfo1", anchor_Transform);
		itemInfo2 = ObjectUtil.Find<ItemRender>("contents/DesPanel/Info/accessory/Awards/ItemInfo2", anchor_Transform);
		itemInfo5 = ObjectUtil.Find<ItemRender>("contents/DesPanel/Info/accessory/Awards/ItemInfo5", anchor_Transform);
		itemInfo3 = ObjectUtil.Find<ItemRender>("contents/DesPanel/Info/accessory/Awards/ItemInfo3", anchor_Transform);
		itemInfo4 = ObjectUtil.Find<ItemRender>("contents/DesPanel/Info/accessory/Awards/ItemInfo4", anchor_Transform);
		scrollBar = ObjectUtil.Find<UIScrollBar>("Scroll Bar", anchor_Transform);
		title = ObjectUtil.Find<UILabel>("Title", anchor_Transform);
		base.Initialite(buttonType, tips);
	}
}
