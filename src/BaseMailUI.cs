/*
 * Binds the mail screen from its prefab and caches the widgets of each row in the mail list.
 * Initialite stores the close and receive-all buttons, both wired to ButtonClickHandler, along
 * with an empty-state node, two animated counters with labels, two tabs, and the list, which gets
 * a row prefab path and content callbacks. PanelMailList.Get maps a row GameObject to a Cell
 * holding its award preview, new-mail badge, icons, detail button and official marker. It does the
 * child lookups once per row and then answers from a static cache shared by all instances.
 */
using System.Collections.Generic;
using UnityEngine;

public class BaseMailUI : UIBase
{
	protected static class PanelMailList
	{
		/// <summary>
		/// Frame through StarCount describe the single item under AwardRender/ItemInfo; MailNew is
		/// a TweenScale, and MailCountLabel is its child label.
		/// </summary>
		public struct Cell
		{
			public UISprite Awarding;
			public UISprite Frame;
			public UISprite CollectionTag;
			public UILabel CollectionTip;
			public UILabel NumCount;
			public UILabel StrengthenLevel;
			public UnityEngine.Transform Star;
			public UILabel StarCount;
			public TweenScale MailNew;
			public UILabel MailCountLabel;
			public UISprite MailIcon1;
			public UISprite MailIcon2;
			public UIZoomButton BtnDetail;
			public UISprite OfficialSprite;
		}
		
		/// <summary>
		/// Only Get writes to this map, and nothing in this class removes entries.
		/// </summary>
		private static System.Collections.Generic.Dictionary<UnityEngine.GameObject, BaseMailUI.PanelMailList.Cell> CellDict = new System.Collections.Generic.Dictionary<UnityEngine.GameObject, BaseMailUI.PanelMailList.Cell>();
		public static BaseMailUI.PanelMailList.Cell Get(UnityEngine.GameObject cell)
		{
			// A cached row returns a copy of the struct whose fields share the same component
			// references, so no lookup is repeated.
			if( CellDict.ContainsKey( cell ) ) 
				return CellDict[cell];
			UnityEngine.Transform cell_Transform = cell.transform;
			BaseMailUI.PanelMailList.Cell ret;
			ret = new BaseMailUI.PanelMailList.Cell();
			ret.Awarding = ObjectUtil.Find<UISprite>("Awarding", cell_Transform);
			ret.Frame = ObjectUtil.Find<UISprite>("AwardRender/ItemInfo/Frame", cell_Transform);
			ret.CollectionTag = ObjectUtil.Find<UISprite>("AwardRender/ItemInfo/CollectionInfo/CollectionTag", cell_Transform);
			ret.CollectionTip = ObjectUtil.Find<UILabel>("AwardRender/ItemInfo/CollectionInfo/CollectionTip", cell_Transform);
			ret.NumCount = ObjectUtil.Find<UILabel>("AwardRender/ItemInfo/NumCount", cell_Transform);
			ret.StrengthenLevel = ObjectUtil.Find<UILabel>("AwardRender/ItemInfo/StrengthenLevel", cell_Transform);
			ret.Star = ObjectUtil.Find<UnityEngine.Transform>("AwardRender/ItemInfo/Star", cell_Transform);
			ret.StarCount = ObjectUtil.Find<UILabel>("AwardRender/ItemInfo/Star/StarCount", cell_Transform);
			ret.MailNew = ObjectUtil.Find<TweenScale>("MailNew", cell_Transform);
			ret.MailCountLabel = ObjectUtil.Find<UILabel>("MailNew/MailCountLabel", cell_Transform);
			ret.MailIcon1 = ObjectUtil.Find<UISprite>("MailIcon1", cell_Transform);
			ret.MailIcon2 = ObjectUtil.Find<UISprite>("MailIcon2", cell_Transform);
			// BtnDetail is only located here; Get attaches no click listener to it.
			ret.BtnDetail = ObjectUtil.Find<UIZoomButton>("BtnDetail", cell_Transform);
			ret.OfficialSprite = ObjectUtil.Find<UISprite>("OfficialSprite", cell_Transform);
			CellDict[cell] = ret;
			return ret;
		}
	}
	public UIZoomButton btnClose;
	public UIEventListener btnCloseListener;
	public UnityEngine.Transform emptyTips;
	public UILabel noSourceLabel;
	public TweenScale mailCount;
	public UILabel mailCountLabel;
	public TweenScale fSCount;
	public UILabel fSCountLabel;
	public UILabel mailNumText;
	public UILoopDraggablePanel mailList;
	public UIScrollBar scrollBar;
	public UIGroup tabs;
	public TabRender btnTab1;
	public TabRender btnTab2;
	public UILabel title;
	public UIZoomButton btnReceiveAll;
	public UIEventListener btnReceiveAllListener;

	protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
	{
		UnityEngine.Transform anchor_Transform = transform;
		UIBase.LoadUIPrefab(assetId == null ? "Prefabs/Gui/MailUI" : assetId, anchor_Transform, false);
		btnClose = ObjectUtil.Find<UIZoomButton>("BtnClose", anchor_Transform);
		if( btnClose != null )
		{
			btnCloseListener = UIEventListener.Get(btnClose.gameObject);
			btnCloseListener.onClick = new UIEventListener.VoidDelegate(ButtonClickHandler);
		}
		emptyTips = ObjectUtil.Find<UnityEngine.Transform>("EmptyTips", anchor_Transform);
		noSourceLabel = ObjectUtil.Find<UILabel>("EmptyTips/NoSourceLabel", anchor_Transform);
		mailCount = ObjectUtil.Find<TweenScale>("MailCount", anchor_Transform);
		mailCountLabel = ObjectUtil.Find<UILabel>("MailCount/MailCountLabel", anchor_Transform);
		fSCount = ObjectUtil.Find<TweenScale>("FSCount", anchor_Transform);
		fSCountLabel = ObjectUtil.Find<UILabel>("FSCount/FSCountLabel", anchor_Transform);
		mailNumText = ObjectUtil.Find<UILabel>("MailNumText", anchor_Transform);
		mailList = ObjectUtil.Find<UILoopDraggablePanel>("ListTable/MailList", anchor_Transform);
		// The list gets its row prefab path, and += adds the two callbacks to any handlers already
		// subscribed instead of replacing them.
		mailList.PrefabPath = "Cell/MailUI_MailList_Cell";
		mailList.onContentUpdate += new UILoopDraggablePanel.OnContentUpdate(OnContentUpdate);
		mailList.onContentSelected += new UILoopDraggablePanel.OnContentSelected(OnContentSelected);
		scrollBar = ObjectUtil.Find<UIScrollBar>("ListTable/Scroll Bar", anchor_Transform);
		tabs = ObjectUtil.Find<UIGroup>("Tabs", anchor_Transform);
		// The two tabs are TabRender components inside the Tabs group, each found by its full
		// path.
		btnTab1 = ObjectUtil.Find<TabRender>("Tabs/BtnTab1", anchor_Transform);
		btnTab2 = ObjectUtil.Find<TabRender>("Tabs/BtnTab2", anchor_Transform);
		title = ObjectUtil.Find<UILabel>("Title", anchor_Transform);
		btnReceiveAll = ObjectUtil.Find<UIZoomButton>("BtnReceiveAll", anchor_Transform);
		if( btnReceiveAll != null )
		{
			btnReceiveAllListener = UIEventListener.Get(btnReceiveAll.gameObject);
			btnReceiveAllListener.onClick = new UIEventListener.VoidDelegate(ButtonClickHandler);
		}
		// The base call comes last, once every field has been assigned.
		base.Initialite(buttonType, tips);
	}
}
