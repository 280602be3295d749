/*
 * Binds a login-award screen from its prefab and caches the widgets of each list cell. Initialite
 * loads the prefab, stores the description, status, time and title widgets, and gives the list a
 * cell prefab path plus the OnContentUpdate and OnContentSelected callbacks. PanelList.Get turns a
 * cell GameObject into a Cell struct holding five award slots and five labels. It looks the
 * children up once per GameObject and answers later calls from a static dictionary shared by every
 * instance of the screen.
 */
using System.Collections.Generic;
using UnityEngine;

public class BaseLoginAwardUI : UIBase
{
	/// <summary>
	/// PanelList holds the per-cell lookup together with its cache; because it is static, there is
	/// one cache for the whole program rather than one per window.
	/// </summary>
	protected static class PanelList
	{
		/// <summary>
		/// Each award slot supplies eight fields: frame, collection tag, collection tip, relation
		/// sprite, count, strengthen level, star node and star count. The unsuffixed fields come
		/// from ItemInfo0 and suffix n comes from ItemInfo n, so Frame3 is ItemInfo3/Frame. Label0
		/// to Label4 come from the Labels node.
		/// </summary>
		public struct Cell
		{
			public UISprite Frame;
			public UISprite CollectionTag;
			public UILabel CollectionTip;
			public UISprite Relation;
			public UILabel NumCount;
			public UILabel StrengthenLevel;
			public UnityEngine.Transform Star;
			public UILabel StarCount;
			public UISprite Frame1;
			public UISprite CollectionTag1;
			public UILabel CollectionTip1;
			public UISprite Relation1;
			public UILabel NumCount1;
			public UILabel StrengthenLevel1;
			public UnityEngine.Transform Star1;
			public UILabel StarCount1;
			public UISprite Frame2;
			public UISprite CollectionTag2;
			public UILabel CollectionTip2;
			public UISprite Relation2;
			public UILabel NumCount2;
			public UILabel StrengthenLevel2;
			public UnityEngine.Transform Star2;
			public UILabel StarCount2;
			public UISprite Frame3;
			public UISprite CollectionTag3;
			public UILabel CollectionTip3;
			public UISprite Relation3;
			public UILabel NumCount3;
			public UILabel StrengthenLevel3;
			public UnityEngine.Transform Star3;
			public UILabel StarCount3;
			public UISprite Frame4;
			public UISprite CollectionTag4;
			public UILabel CollectionTip4;
			public UISprite Relation4;
			public UILabel NumCount4;
			public UILabel StrengthenLevel4;
			public UnityEngine.Transform Star4;
			public UILabel StarCount4;
			public UILabel Label0;
			public UILabel Label1;
			public UILabel Label2;
			public UILabel Label3;
			public UILabel Label4;
		}
		
		/// <summary>
		/// The key is the cell GameObject itself. Only Get writes entries and nothing in this class
		/// removes them, so a cell that has been looked up once keeps its cached Cell.
		/// </summary>
		private static System.Collections.Generic.Dictionary<UnityEngine.GameObject, BaseLoginAwardUI.PanelList.Cell> CellDict = new System.Collections.Generic.Dictionary<UnityEngine.GameObject, BaseLoginAwardUI.PanelList.Cell>();
		public static BaseLoginAwardUI.PanelList.Cell Get(UnityEngine.GameObject cell)
		{
			// A hit returns the stored struct without any lookup. Because Cell is a struct the
			// caller gets a copy, but its fields point to the same components, so setting a
			// label's text through the copy changes the real widget.
			if( CellDict.ContainsKey( cell ) ) 
				return CellDict[cell];
			// Every path is relative to the cell's own transform and starts at LoginAwardRender,
			// so the GameObject passed in must have that child layout.
			UnityEngine.Transform cell_Transform = cell.transform;
			BaseLoginAwardUI.PanelList.Cell ret;
			ret = new BaseLoginAwardUI.PanelList.Cell();
			ret.Frame = ObjectUtil.Find<UISprite>("LoginAwardRender/Awards/ItemInfo0/Frame", cell_Transform);
			ret.CollectionTag = ObjectUtil.Find<UISprite>("LoginAwardRender/Awards/ItemInfo0/CollectionInfo/CollectionTag", cell_Transform);
			ret.CollectionTip = ObjectUtil.Find<UILabel>("LoginAwardRender/Awards/ItemInfo0/CollectionInfo/CollectionTip", cell_Transform);
			ret.Relation = ObjectUtil.Find<UISprite>("LoginAwardRender/Awards/ItemInfo0/Relation", cell_Transform);
			ret.NumCount = ObjectUtil.Find<UILabel>("LoginAwardRender/Awards/ItemInfo0/NumCount", cell_Transform);
			ret.StrengthenLevel = ObjectUtil.Find<UILabel>("LoginAwardRender/Awards/ItemInfo0/StrengthenLevel", cell_Transform);
			ret.Star = ObjectUtil.Find<UnityEngine.Transform>("LoginAwardRender/Awards/ItemInfo0/Star", cell_Transform);
			ret.StarCount = ObjectUtil.Find<UILabel>("LoginAwardRender/Awards/ItemInfo0/Star/StarCount", cell_Transform);
			ret.Frame1 = ObjectUtil.Find<UISprite>("LoginAwardRender/Awards/ItemInfo1/Frame", cell_Transform);
			ret.CollectionTag1 = ObjectUtil.Find<UISprite>("LoginAwardRender/Awards/ItemInfo1/CollectionInfo/CollectionTag", cell_Transform);
			ret.CollectionTip1 = ObjectUtil.Find<UILabel>("LoginAwardRender/Awards/ItemInfo1/CollectionInfo/CollectionTip", cell_Transform);
			ret.Relation1 = ObjectUtil.Find<UISprite>("LoginAwardRender/Awards/ItemInfo1/Relation", cell_Transform);
			ret.NumCount1 = ObjectUtil.Find<UILabel>("LoginAwardRender/Awards/ItemInfo1/NumCount", cell_Transform);
			ret.StrengthenLevel1 = ObjectUtil.Find<UILabel>("LoginAwardRender/Awards/ItemInfo1/StrengthenLevel", cell_Transform);
			ret.Star1 = ObjectUtil.Find<UnityEngine.Transform>("LoginAwardRender/Awards/ItemInfo1/Star", cell_Transform);
			ret.StarCount1 = ObjectUtil.Find<UILabel>("LoginAwardRender/Awards/ItemInfo1/Star/StarCount", cell_Transform);
			ret.Frame2 = ObjectUtil.Find<UISprite>("LoginAwardRender/Awards/ItemInfo2/Frame", cell_Transform);
			ret.CollectionTag2 = ObjectUtil.Find<UISprite>("LoginAwardRender/Awards/ItemInfo2/CollectionInfo/CollectionTag", cell_Transform);
			ret.CollectionTip2 = ObjectUtil.Find<UILabel>("LoginAwardRender/Awards/ItemInfo2/CollectionInfo/CollectionTip", cell_Transform);
			ret.Relation2 = ObjectUtil.Find<UISprite>("LoginAwardRender/Awards/ItemInfo2/Relation", cell_Transform);
			ret.NumCount2 = ObjectUtil.Find<UILabel>("LoginAwardRender/Awards/ItemInfo2/NumCount", cell_Transform);
			ret.StrengthenLevel2 = ObjectUtil.Find<UILabel>("LoginAwardRender/Awards/ItemInfo2/StrengthenLevel", cell_Transform);
			ret.Star2 = ObjectUtil.Find<UnityEngine.Transform>("LoginAwardRender/Awards/ItemInfo2/Star", cell_Transform);
			ret.StarCount2 = ObjectUtil.Find<UILabel>("LoginAwardRender/Awards/ItemInfo2/Star/StarCount", cell_Transform);
			ret.Frame3 = ObjectUtil.Find<UISprite>("LoginAwardRender/Awards/ItemInfo3/Frame", cell_Transform);
			ret.CollectionTag3 = ObjectUtil.Find<UISprite>("LoginAwardRender/Awards/ItemInfo3/CollectionInfo/CollectionTag", cell_Transform);
			ret.CollectionTip3 = ObjectUtil.Find<UILabel>("LoginAwardRender/Awards/ItemInfo3/CollectionInfo/CollectionTip", cell_Transform);
			ret.Relation3 = ObjectUtil.Find<UISprite>("LoginAwardRender/Awards/ItemInfo3/Relation", cell_Transform);
			ret.NumCount3 = ObjectUtil.Find<UILabel>("LoginAwardRender/Awards/ItemInfo3/NumCount", cell_Transform);
			ret.StrengthenLevel3 = ObjectUtil.Find<UILabel>("LoginAwardRender/Awards/ItemInfo3/StrengthenLevel", cell_Transform);
			ret.Star3 = ObjectUtil.Find<UnityEngine.Transform>("LoginAwardRender/Awards/ItemInfo3/Star", cell_Transform);
			ret.StarCount3 = ObjectUtil.Find<UILabel>("LoginAwardRender/Awards/ItemInfo3/Star/StarCount", cell_Transform);
			ret.Frame4 = ObjectUtil.Find<UISprite>("LoginAwardRender/Awards/ItemInfo4/Frame", cell_Transform);
			ret.CollectionTag4 = ObjectUtil.Find<UISprite>("LoginAwardRender/Awards/ItemInfo4/CollectionInfo/CollectionTag", cell_Transform);
			ret.CollectionTip4 = ObjectUtil.Find<UILabel>("LoginAwardRender/Awards/ItemInfo4/CollectionInfo/CollectionTip", cell_Transform);
			ret.Relation4 = ObjectUtil.Find<UISprite>("LoginAwardRender/Awards/ItemInfo4/Relation", cell_Transform);
			ret.NumCount4 = ObjectUtil.Find<UILabel>("LoginAwardRender/Awards/ItemInfo4/NumCount", cell_Transform);
			ret.StrengthenLevel4 = ObjectUtil.Find<UILabel>("LoginAwardRender/Awards/ItemInfo4/StrengthenLevel", cell_Transform);
			ret.Star4 = ObjectUtil.Find<UnityEngine.Transform>("LoginAwardRender/Awards/ItemInfo4/Star", cell_Transform);
			ret.StarCount4 = ObjectUtil.Find<UILabel>("LoginAwardRender/Awards/ItemInfo4/Star/StarCount", cell_Transform);
			ret.Label0 = ObjectUtil.Find<UILabel>("LoginAwardRender/Labels/Label0", cell_Transform);
			ret.Label1 = ObjectUtil.Find<UILabel>("LoginAwardRender/Labels/Label1", cell_Transform);
			ret.Label2 = ObjectUtil.Find<UILabel>("LoginAwardRender/Labels/Label2", cell_Transform);
			ret.Label3 = ObjectUtil.Find<UILabel>("LoginAwardRender/Labels/Label3", cell_Transform);
			ret.Label4 = ObjectUtil.Find<UILabel>("LoginAwardRender/Labels/Label4", cell_Transform);
			// Storing the result here means a second Get for the same cell skips all 45 Find calls
			// above.
			CellDict[cell] = ret;
			return ret;
		}
	}
	public UIRichText desc;
	public UILoopDraggablePanel list;
	public UIScrollBar scrollBar;
	public UIRichText status;
	public UILabel timeInfo;
	public UILabel titleName;

	protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
	{
		UnityEngine.Transform anchor_Transform = transform;
		// A non-null assetId replaces the default prefab path; the prefab must be loaded before
		// the Find calls below can locate its children.
		UIBase.LoadUIPrefab(assetId == null ? "Prefabs/Gui/LoginAwardUI" : assetId, anchor_Transform, false);
		desc = ObjectUtil.Find<UIRichText>("Desc", anchor_Transform);
		list = ObjectUtil.Find<UILoopDraggablePanel>("List", anchor_Transform);
		// The list gets its cell prefab path and two callbacks; += adds these to any handlers
		// already subscribed.
		list.PrefabPath = "Cell/LoginAwardUI_List_Cell";
		list.onContentUpdate += new UILoopDraggablePanel.OnContentUpdate(OnContentUpdate);
		list.onContentSelected += new UILoopDraggablePanel.OnContentSelected(OnContentSelected);
		scrollBar = ObjectUtil.Find<UIScrollBar>("Scroll Bar", anchor_Transform);
		status = ObjectUtil.Find<UIRichText>("Status", anchor_Transform);
		timeInfo = ObjectUtil.Find<UILabel>("TimeInfo", anchor_Transform);
		titleName = ObjectUtil.Find<UILabel>("Title/TitleName", anchor_Transform);
		// The base call comes last, after every field has been assigned.
		base.Initialite(buttonType, tips);
	}
}
