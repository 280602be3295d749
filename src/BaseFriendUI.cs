/*
 * Builds a friend screen by loading a prefab under this object's transform and binding its
 * widgets, found by hierarchy path, into public fields. Initialite runs in a fixed order: it loads
 * the prefab, then resolves every widget relative to the root, then calls the base Initialite once
 * everything is bound. Each of the seven loop panels gets a cell prefab path, and all of them
 * report to the same OnContentUpdate and OnContentSelected handlers. Every bound button routes
 * clicks to ButtonClickHandler. The nested static Panel classes look up the sub-widgets of a list
 * cell on first request and cache them per cell GameObject.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Each public field below is overwritten in Initialite by the result of ObjectUtil.Find, so any
/// value assigned before that call, for example in the inspector, is replaced.
/// </summary>
public class BaseFriendUI : UIBase 
{
	/// <summary>
	/// Count badges come in pairs: a TweenScale on the badge root and a UILabel child holding the
	/// number, for example Count_Friend and Count_Friend/txtNum_Friend.
	/// </summary>
	public TweenScale count_Friend;
	public UILabel txtNum_Friend;
	public TweenScale count_Slave;
	public UILabel txtNum_Slave;
	public TweenScale count_Apply;
	public UILabel txtNum_Apply;
	public UIPanel listFriends;
	/// <summary>
	/// Loop panel for the friends tab; Initialite gives it its cell prefab path and subscribes the
	/// shared content handlers.
	/// </summary>
	public UILoopDraggablePanel friendsList;
		/// <summary>
		/// Caches, per friends-list cell, the level and VIP sprites that sit under the cell's
		/// FriendsInfo child.
		/// </summary>
		protected static class PanelFriendsList
		{
			public struct Cell
			{
				public Transform Level;
				public UISprite LevelBkg;
				public UISprite levelTag0;
				public UISprite levelTag1;
				public UISprite levelTag2;
				public UISprite Bkg;
			}

			/// <summary>
			/// Static, so one cache is shared by every BaseFriendUI instance and keyed by
			/// GameObject reference; two different cells with the same layout still get separate
			/// entries.
			/// </summary>
			static Dictionary<GameObject, Cell> CellDict = new Dictionary<GameObject, Cell>();
			/// <summary>
			/// Returns the cached struct for a cell, building it on first use. For example, the
			/// first Get(A) misses, runs six Finds under A.transform, stores the result and returns
			/// it; a later Get(A) returns the stored struct without searching.
			/// </summary>
			public static Cell Get(GameObject cell)
			{
				if (CellDict.ContainsKey(cell))
					return CellDict[cell];

				Transform t = cell.transform;
				// Cell is a struct, so callers receive a copy; changing its fields does not change
				// the cached entry, though the component references point at the same widgets.
				Cell c = new Cell(); 
				c.Level = ObjectUtil.Find<Transform>("FriendsInfo/Level",t);
				c.LevelBkg = ObjectUtil.Find<UISprite>("FriendsInfo/Level/LevelBkg",t);
				c.levelTag0 = ObjectUtil.Find<UISprite>("FriendsInfo/Level/levelTag0",t);
				c.levelTag1 = ObjectUtil.Find<UISprite>("FriendsInfo/Level/levelTag1",t);
				c.levelTag2 = ObjectUtil.Find<UISprite>("FriendsInfo/Level/levelTag2",t);
				c.Bkg = ObjectUtil.Find<UISprite>("FriendsInfo/Vip/Bkg",t);

				// The entry is stored before returning so later calls for this cell skip the
				// hierarchy search.
				CellDict[cell] = c;
				return c;
			}

		}
	public UILabel labelEmpty;
	public UIZoomButton btnDelFriend;
	public UIEventListener btnDelFriendListener;
	public UIScrollBar scrollBar;
	public UILabel allFriendLabel;
	public UIPanel meetFriend;
	public UILabel inviteNumLabel;
	public UILoopDraggablePanel recommendFriendsList;
		/// <summary>
		/// Recommended-friend cells keep Level and Vip directly under the cell root, with no
		/// FriendsInfo prefix, so their paths differ from the friends-list cache even though the
		/// Cell fields match.
		/// </summary>
		protected static class PanelRecommendFriendsList
		{
			public struct Cell
			{
				public Transform Level;
				public UISprite LevelBkg;
				public UISprite levelTag0;
				public UISprite levelTag1;
				public UISprite levelTag2;
				public UISprite Bkg;
			}

			/// <summary>
			/// Separate static cache from the other panels, so the same GameObject could hold a
			/// different entry in each.
			/// </summary>
			static Dictionary<GameObject, Cell> CellDict = new Dictionary<GameObject, Cell>();
			public static Cell Get(GameObject cell)
			{
				if (CellDict.ContainsKey(cell))
					return CellDict[cell];

				Transform t = cell.transform;
				Cell c = new Cell(); 
				c.Level = ObjectUtil.Find<Transform>("Level",t);
				c.LevelBkg = ObjectUtil.Find<UISprite>("Level/LevelBkg",t);
				c.levelTag0 = ObjectUtil.Find<UISprite>("Level/levelTag0",t);
				c.levelTag1 = ObjectUtil.Find<UISprite>("Level/levelTag1",t);
				c.levelTag2 = ObjectUtil.Find<UISprite>("Level/levelTag2",t);
				c.Bkg = ObjectUtil.Find<UISprite>("Vip/Bkg",t);

				CellDict[cell] = c;
				return c;
			}

		}
	public UIScrollBar scrollBar1;
	public UIZoomButton btnSearch;
	public UIEventListener btnSearchListener;
	public UIInput input;
	public UILabel inputText;
	public UILoopDraggablePanel meetFriendsList;
		/// <summary>
		/// Cells in the waiting-for list use the same FriendsInfo layout as the friends list.
		/// </summary>
		protected static class PanelMeetFriendsList
		{
			public struct Cell
			{
				public Transform Level;
				public UISprite LevelBkg;
				public UISprite levelTag0;
				public UISprite levelTag1;
				public UISprite levelTag2;
				public UISprite Bkg;
			}

			static Dictionary<GameObject, Cell> CellDict = new Dictionary<GameObject, Cell>();
			public static Cell Get(GameObject cell)
			{
				if (CellDict.ContainsKey(cell))
					return CellDict[cell];

				Transform t = cell.transform;
				Cell c = new Cell(); 
				c.Level = ObjectUtil.Find<Transform>("FriendsInfo/Level",t);
				c.LevelBkg = ObjectUtil.Find<UISprite>("FriendsInfo/Level/LevelBkg",t);
				c.levelTag0 = ObjectUtil.Find<UISprite>("FriendsInfo/Level/levelTag0",t);
				c.levelTag1 = ObjectUtil.Find<UISprite>("FriendsInfo/Level/levelTag1",t);
				c.levelTag2 = ObjectUtil.Find<UISprite>("FriendsInfo/Level/levelTag2",t);
				c.Bkg = ObjectUtil.Find<UISprite>("FriendsInfo/Vip/Bkg",t);

				CellDict[cell] = c;
				return c;
			}

		}
	public UILabel meetEmpty;
	public UIScrollBar scrollBar2;
	public UILabel waitForLabel;
	public UIGroup tabs;
	public TabRender tab0;
	public UILabel label;
	public UILabel label1;
	public TabRender tab1;
	public UILabel label2;
	public UILabel label3;
	public TabRender tab2;
	public UILabel label4;
	public UILabel label5;
	public UIPanel master;
	public Transform master1;
	public UILabel emptyLabel;
	public UILabel inviteLabel;
	public UISprite spBG;
	public UILabel inviteNumLabel1;
	public UILoopDraggablePanel masterList1;
		/// <summary>
		/// Cells of the first master list also use the FriendsInfo layout.
		/// </summary>
		protected static class PanelMasterList1
		{
			public struct Cell
			{
				public Transform Level;
				public UISprite LevelBkg;
				public UISprite levelTag0;
				public UISprite levelTag1;
				public UISprite levelTag2;
				public UISprite Bkg;
			}

			static Dictionary<GameObject, Cell> CellDict = new Dictionary<GameObject, Cell>();
			public static Cell Get(GameObject cell)
			{
				if (CellDict.ContainsKey(cell))
					return CellDict[cell];

				Transform t = cell.transform;
				Cell c = new Cell(); 
				c.Level = ObjectUtil.Find<Transform>("FriendsInfo/Level",t);
				c.LevelBkg = ObjectUtil.Find<UISprite>("FriendsInfo/Level/LevelBkg",t);
				c.levelTag0 = ObjectUtil.Find<UISprite>("FriendsInfo/Level/levelTag0",t);
				c.levelTag1 = ObjectUtil.Find<UISprite>("FriendsInfo/Level/levelTag1",t);
				c.levelTag2 = ObjectUtil.Find<UISprite>("FriendsInfo/Level/levelTag2",t);
				c.Bkg = ObjectUtil.Find<UISprite>("FriendsInfo/Vip/Bkg",t);

				CellDict[cell] = c;
				return c;
			}

		}
	public UIScrollBar masterScrollBar1;
	public Transform master2;
	public UILabel inputText1;
	public Transform masterGift;
	public UILabel propertyTitle;
	public UIZoomButton button;
	public UIEventListener buttonListener;
	public Transform master3;
	public UILoopDraggablePanel masterSendList;
		/// <summary>
		/// Send-list cells show an item under AwardInfo/ItemInfo plus a send button at the cell
		/// root.
		/// </summary>
		protected static class PanelMasterSendList
		{
			public struct Cell
			{
				public UISprite Frame;
				public UISprite CollectionTag;
				public UILabel CollectionTip;
				public UISprite Relation;
				public UILabel NumCount;
				public UILabel StrengthenLevel;
				/// <summary>
				/// Star is a Transform that groups the star display; StarCount is a label inside
				/// it.
				/// </summary>
				public Transform Star;
				public UILabel StarCount;
				public UIZoomButton BtnSend;
			}

			static Dictionary<GameObject, Cell> CellDict = new Dictionary<GameObject, Cell>();
			public static Cell Get(GameObject cell)
			{
				if (CellDict.ContainsKey(cell))
					return CellDict[cell];

				Transform t = cell.transform;
				Cell c = new Cell(); 
				c.Frame = ObjectUtil.Find<UISprite>("AwardInfo/ItemInfo/Frame",t);
				c.CollectionTag = ObjectUtil.Find<UISprite>("AwardInfo/ItemInfo/CollectionInfo/CollectionTag",t);
				c.CollectionTip = ObjectUtil.Find<UILabel>("AwardInfo/ItemInfo/CollectionInfo/CollectionTip",t);
				c.Relation = ObjectUtil.Find<UISprite>("AwardInfo/ItemInfo/Relation",t);
				c.NumCount = ObjectUtil.Find<UILabel>("AwardInfo/ItemInfo/NumCount",t);
				c.StrengthenLevel = ObjectUtil.Find<UILabel>("AwardInfo/ItemInfo/StrengthenLevel",t);
				c.Star = ObjectUtil.Find<Transform>("AwardInfo/ItemInfo/Star",t);
				c.StarCount = ObjectUtil.Find<UILabel>("AwardInfo/ItemInfo/Star/StarCount",t);
				c.BtnSend = ObjectUtil.Find<UIZoomButton>("BtnSend",t);

				CellDict[cell] = c;
				return c;
			}

		}
	public UIScrollBar scrollBar3;
	public UIGroup masterTabs;
	public UIZoomButton btn0;
	public UIEventListener btn0Listener;
	public UIZoomButton btn1;
	public UIEventListener btn1Listener;
	public UIZoomButton btn2;
	public UIEventListener btn2Listener;
	public UILoopDraggablePanel achieveList;
		/// <summary>
		/// Achievement cells share the item layout of the send list, and add a treasure background
		/// whose child is the treasure button.
		/// </summary>
		protected static class PanelAchieveList
		{
			public struct Cell
			{
				public UISprite Frame;
				public UISprite CollectionTag;
				public UILabel CollectionTip;
				public UISprite Relation;
				public UILabel NumCount;
				public UILabel StrengthenLevel;
				public Transform Star;
				public UILabel StarCount;
				public UISprite spBg_Treasure;
				public UIZoomButton BtnTreasure;
			}

			static Dictionary<GameObject, Cell> CellDict = new Dictionary<GameObject, Cell>();
			public static Cell Get(GameObject cell)
			{
				if (CellDict.ContainsKey(cell))
					return CellDict[cell];

				Transform t = cell.transform;
				Cell c = new Cell(); 
				c.Frame = ObjectUtil.Find<UISprite>("AwardInfo/ItemInfo/Frame",t);
				c.CollectionTag = ObjectUtil.Find<UISprite>("AwardInfo/ItemInfo/CollectionInfo/CollectionTag",t);
				c.CollectionTip = ObjectUtil.Find<UILabel>("AwardInfo/ItemInfo/CollectionInfo/CollectionTip",t);
				c.Relation = ObjectUtil.Find<UISprite>("AwardInfo/ItemInfo/Relation",t);
				c.NumCount = ObjectUtil.Find<UILabel>("AwardInfo/ItemInfo/NumCount",t);
				c.StrengthenLevel = ObjectUtil.Find<UILabel>("AwardInfo/ItemInfo/StrengthenLevel",t);
				c.Star = ObjectUtil.Find<Transform>("AwardInfo/ItemInfo/Star",t);
				c.StarCount = ObjectUtil.Find<UILabel>("AwardInfo/ItemInfo/Star/StarCount",t);
				c.spBg_Treasure = ObjectUtil.Find<UISprite>("spBg_Treasure",t);
				// The button path passes through spBg_Treasure, so it is found only if that
				// background exists in the cell.
				c.BtnTreasure = ObjectUtil.Find<UIZoomButton>("spBg_Treasure/BtnTreasure",t);

				CellDict[cell] = c;
				return c;
			}

		}
	public UIScrollBar scrollBar4;
	public Transform master22;
	public Transform levelMaster;
	public UISprite levelBkg;
	public UISprite levelTag0;
	public UISprite levelTag1;
	public UISprite levelTag2;
	public UILoopDraggablePanel masterAwardList;
		/// <summary>
		/// Award-list cells hold the item under ItemRender2 instead of AwardInfo and have no
		/// button.
		/// </summary>
		protected static class PanelMasterAwardList
		{
			public struct Cell
			{
				public UISprite Frame;
				public UISprite CollectionTag;
				public UILabel CollectionTip;
				public UISprite Relation;
				public UILabel NumCount;
				public UILabel StrengthenLevel;
				public Transform Star;
				public UILabel StarCount;
			}

			static Dictionary<GameObject, Cell> CellDict = new Dictionary<GameObject, Cell>();
			public static Cell Get(GameObject cell)
			{
				if (CellDict.ContainsKey(cell))
					return CellDict[cell];

				Transform t = cell.transform;
				Cell c = new Cell(); 
				c.Frame = ObjectUtil.Find<UISprite>("ItemRender2/ItemInfo/Frame",t);
				c.CollectionTag = ObjectUtil.Find<UISprite>("ItemRender2/ItemInfo/CollectionInfo/CollectionTag",t);
				c.CollectionTip = ObjectUtil.Find<UILabel>("ItemRender2/ItemInfo/CollectionInfo/CollectionTip",t);
				c.Relation = ObjectUtil.Find<UISprite>("ItemRender2/ItemInfo/Relation",t);
				c.NumCount = ObjectUtil.Find<UILabel>("ItemRender2/ItemInfo/NumCount",t);
				c.StrengthenLevel = ObjectUtil.Find<UILabel>("ItemRender2/ItemInfo/StrengthenLevel",t);
				c.Star = ObjectUtil.Find<Transform>("ItemRender2/ItemInfo/Star",t);
				c.StarCount = ObjectUtil.Find<UILabel>("ItemRender2/ItemInfo/Star/StarCount",t);

				CellDict[cell] = c;
				return c;
			}

		}
	public FriendIcon friendIcon;
	public UILabel masterNameLabel;
	public UILabel masterDismissLabel;
	public UIZoomButton btnDel;
	public UIEventListener btnDelListener;
	public Transform vip;
	public UISprite bkg;
	public UILabel masterVipLabel;
	public UIScrollBar scrollBar5;
	public TweenScale count_Apply0;
	public UILabel txtNum_Apply0;
	public TweenScale count_Friend0;
	public UILabel txtNum_Friend0;
	public TweenScale count_Slave0;
	public UILabel txtNum_Slave0;


	/// <summary>
	/// Binding order matters: the prefab must be instantiated before any Find can succeed, and
	/// base.Initialite runs last so the base sees fully bound fields.
	/// </summary>
	protected override void Initialite(HomeButtonType buttonType, string tips = null) 
	{
		UnityEngine.Transform trans = transform; 
		// A null assetId falls back to the default FriendUI prefab path; any non-null assetId,
		// including an empty string, is passed through unchanged.
		LoadUIPrefab(assetId == null ? "Prefabs/Gui/FriendUI" : assetId, trans, false);
		// All lookups are relative to this object's transform, so the paths assume the prefab was
		// placed directly under it.
		count_Friend = ObjectUtil.Find<TweenScale>("Count_Friend",trans);
		txtNum_Friend = ObjectUtil.Find<UILabel>("Count_Friend/txtNum_Friend",trans);
		count_Slave = ObjectUtil.Find<TweenScale>("Count_Slave",trans);
		txtNum_Slave = ObjectUtil.Find<UILabel>("Count_Slave/txtNum_Slave",trans);
		count_Apply = ObjectUtil.Find<TweenScale>("Count_Apply",trans);
		txtNum_Apply = ObjectUtil.Find<UILabel>("Count_Apply/txtNum_Apply",trans);
		listFriends = ObjectUtil.Find<UIPanel>("ListFriends",trans);
		friendsList = ObjectUtil.Find<UILoopDraggablePanel>("ListFriends/FriendsList",trans);
		// The path is set before the handlers are attached. Loop panels are used without a null
		// check, so if any of them is not found, the PrefabPath assignment throws a
		// NullReferenceException and the rest of Initialite, including base.Initialite, does not
		// run.
		friendsList.PrefabPath = "Cell/FriendUI_FriendsList_Cell";
		// The same two handlers are attached to all seven loop panels, so one pair of methods
		// serves every list on the screen.
		friendsList.onContentUpdate += OnContentUpdate;
		friendsList.onContentSelected += OnContentSelected;
		
		labelEmpty = ObjectUtil.Find<UILabel>("ListFriends/LabelEmpty",trans);
		btnDelFriend = ObjectUtil.Find<UIZoomButton>("ListFriends/BtnDelFriend",trans);
		// Buttons are optional: when a path is not found, the field stays null and no listener is
		// attached, unlike the loop panels.
		if(btnDelFriend != null)
		{
			btnDelFriendListener = UIEventListener.Get(btnDelFriend.gameObject);
			// onClick is assigned with =, which replaces any delegate already on that listener
			// instead of adding to it.
			btnDelFriendListener.onClick = ButtonClickHandler;
		}
		scrollBar = ObjectUtil.Find<UIScrollBar>("ListFriends/Scroll Bar",trans);
		allFriendLabel = ObjectUtil.Find<UILabel>("ListFriends/AllFriendLabel",trans);
		meetFriend = ObjectUtil.Find<UIPanel>("MeetFriend",trans);
		inviteNumLabel = ObjectUtil.Find<UILabel>("MeetFriend/InviteNumLabel",trans);
		recommendFriendsList = ObjectUtil.Find<UILoopDraggablePanel>("MeetFriend/Recommend/RecommendFriendsList",trans);
		recommendFriendsList.PrefabPath = "Cell/FriendUI_RecommendFriendsList_Cell";
		recommendFriendsList.onContentUpdate += OnContentUpdate;
		recommendFriendsList.onContentSelected += OnContentSelected;
		
		scrollBar1 = ObjectUtil.Find<UIScrollBar>("MeetFriend/Recommend/Scroll Bar",trans);
		btnSearch = ObjectUtil.Find<UIZoomButton>("MeetFriend/Search/BtnSearch",trans);
		if(btnSearch != null)
		{
			btnSearchListener = UIEventListener.Get(btnSearch.gameObject);
			btnSearchListener.onClick = ButtonClickHandler;
		}
		// input and inputText belong to the search area, beside the search button above.
		input = ObjectUtil.Find<UIInput>("MeetFriend/Search/Input",trans);
		inputText = ObjectUtil.Find<UILabel>("MeetFriend/Search/Input/InputText",trans);
		meetFriendsList = ObjectUtil.Find<UILoopDraggablePanel>("MeetFriend/WaitFor/MeetFriendsList",trans);
		meetFriendsList.PrefabPath = "Cell/FriendUI_MeetFriendsList_Cell";
		meetFriendsList.onContentUpdate += OnContentUpdate;
		meetFriendsList.onContentSelected += OnContentSelected;
		
		meetEmpty = ObjectUtil.Find<UILabel>("MeetFriend/WaitFor/MeetEmpty",trans);
		scrollBar2 = ObjectUtil.Find<UIScrollBar>("MeetFriend/WaitFor/Scroll Bar",trans);
		waitForLabel = ObjectUtil.Find<UILabel>("MeetFriend/WaitForLabel",trans);
		// Each tab has two labels, one under SpriteSelectBkg and one under SpriteBkg, which match
		// the tab's selected and unselected backgrounds.
		tabs = ObjectUtil.Find<UIGroup>("Tabs",trans);
		tab0 = ObjectUtil.Find<TabRender>("Tabs/Tab0",trans);
		label = ObjectUtil.Find<UILabel>("Tabs/Tab0/SpriteSelectBkg/Label",trans);
		label1 = ObjectUtil.Find<UILabel>("Tabs/Tab0/SpriteBkg/Label",trans);
		tab1 = ObjectUtil.Find<TabRender>("Tabs/Tab1",trans);
		label2 = ObjectUtil.Find<UILabel>("Tabs/Tab1/SpriteSelectBkg/Label",trans);
		label3 = ObjectUtil.Find<UILabel>("Tabs/Tab1/SpriteBkg/Label",trans);
		tab2 = ObjectUtil.Find<TabRender>("Tabs/Tab2",trans);
		label4 = ObjectUtil.Find<UILabel>("Tabs/Tab2/SpriteSelectBkg/Label",trans);
		label5 = ObjectUtil.Find<UILabel>("Tabs/Tab2/SpriteBkg/Label",trans);
		// The Master panel holds several sub-sections (master1, master2, master3, Achieve,
		// master22) plus its own MasterTabs buttons.
		master = ObjectUtil.Find<UIPanel>("Master",trans);
		master1 = ObjectUtil.Find<Transform>("Master/master1",trans);
		emptyLabel = ObjectUtil.Find<UILabel>("Master/master1/emptyLabel",trans);
		inviteLabel = ObjectUtil.Find<UILabel>("Master/master1/InviteLabel",trans);
		spBG = ObjectUtil.Find<UISprite>("Master/master1/InviteLabel/SpBG",trans);
		// InviteNumLabel is looked up separately for the MeetFriend and Master panels, and the two
		// are stored in inviteNumLabel and inviteNumLabel1.
		inviteNumLabel1 = ObjectUtil.Find<UILabel>("Master/master1/InviteNumLabel",trans);
		masterList1 = ObjectUtil.Find<UILoopDraggablePanel>("Master/master1/MasterList1",trans);
		masterList1.PrefabPath = "Cell/FriendUI_MasterList1_Cell";
		masterList1.onContentUpdate += OnContentUpdate;
		masterList1.onContentSelected += OnContentSelected;
		
		masterScrollBar1 = ObjectUtil.Find<UIScrollBar>("Master/master1/MasterScrollBar1",trans);
		master2 = ObjectUtil.Find<Transform>("Master/master2",trans);
		inputText1 = ObjectUtil.Find<UILabel>("Master/master2/Input/InputText",trans);
		masterGift = ObjectUtil.Find<Transform>("Master/master2/masterGift",trans);
		propertyTitle = ObjectUtil.Find<UILabel>("Master/master2/PropertyTitle",trans);
		// The button inside master2 shares ButtonClickHandler with every other button, so that
		// handler has to tell them apart by the GameObject it receives.
		button = ObjectUtil.Find<UIZoomButton>("Master/master2/Button",trans);
		if(button != null)
		{
			buttonListener = UIEventListener.Get(button.gameObject);
			buttonListener.onClick = ButtonClickHandler;
		}
		master3 = ObjectUtil.Find<Transform>("Master/master3",trans);
		masterSendList = ObjectUtil.Find<UILoopDraggablePanel>("Master/master3/MasterSendList",trans);
		masterSendList.PrefabPath = "Cell/FriendUI_MasterSendList_Cell";
		masterSendList.onContentUpdate += OnContentUpdate;
		masterSendList.onContentSelected += OnContentSelected;
		
		scrollBar3 = ObjectUtil.Find<UIScrollBar>("Master/master3/Scroll Bar",trans);
		masterTabs = ObjectUtil.Find<UIGroup>("Master/MasterTabs",trans);
		// The three MasterTabs buttons are bound one by one with the same null-guarded pattern,
		// and each also uses ButtonClickHandler.
		btn0 = ObjectUtil.Find<UIZoomButton>("Master/MasterTabs/Btn0",trans);
		if(btn0 != null)
		{
			btn0Listener = UIEventListener.Get(btn0.gameObject);
			btn0Listener.onClick = ButtonClickHandler;
		}
		btn1 = ObjectUtil.Find<UIZoomButton>("Master/MasterTabs/Btn1",trans);
		if(btn1 != null)
		{
			btn1Listener = UIEventListener.Get(btn1.gameObject);
			btn1Listener.onClick = ButtonClickHandler;
		}
		btn2 = ObjectUtil.Find<UIZoomButton>("Master/MasterTabs/Btn2",trans);
		if(btn2 != null)
		{
			btn2Listener = UIEventListener.Get(btn2.gameObject);
			btn2Listener.onClick = ButtonClickHandler;
		}
		// The achievement list lives under Master/Achieve, which, unlike the other sub-sections,
		// is not stored in a field of its own.
		achieveList = ObjectUtil.Find<UILoopDraggablePanel>("Master/Achieve/AchieveList",trans);
		achieveList.PrefabPath = "Cell/FriendUI_AchieveList_Cell";
		achieveList.onContentUpdate += OnContentUpdate;
		achieveList.onContentSelected += OnContentSelected;
		
		scrollBar4 = ObjectUtil.Find<UIScrollBar>("Master/Achieve/Scroll Bar",trans);
		// master22 shows one master's details: a level display built from a background and three
		// tag sprites, an award list, an icon, labels, a remove button and a VIP block.
		master22 = ObjectUtil.Find<Transform>("Master/master22",trans);
		levelMaster = ObjectUtil.Find<Transform>("Master/master22/LevelMaster",trans);
		// These level sprites mirror the per-cell LevelBkg and levelTag0 to levelTag2 fields of
		// the list caches, but they are bound once for the single master view.
		levelBkg = ObjectUtil.Find<UISprite>("Master/master22/LevelMaster/LevelBkg",trans);
		levelTag0 = ObjectUtil.Find<UISprite>("Master/master22/LevelMaster/levelTag0",trans);
		levelTag1 = ObjectUtil.Find<UISprite>("Master/master22/LevelMaster/levelTag1",trans);
		levelTag2 = ObjectUtil.Find<UISprite>("Master/master22/LevelMaster/levelTag2",trans);
		masterAwardList = ObjectUtil.Find<UILoopDraggablePanel>("Master/master22/MasterAwardList",trans);
		masterAwardList.PrefabPath = "Cell/FriendUI_MasterAwardList_Cell";
		masterAwardList.onContentUpdate += OnContentUpdate;
		masterAwardList.onContentSelected += OnContentSelected;
		
		friendIcon = ObjectUtil.Find<FriendIcon>("Master/master22/FriendIcon",trans);
		masterNameLabel = ObjectUtil.Find<UILabel>("Master/master22/MasterNameLabel",trans);
		masterDismissLabel = ObjectUtil.Find<UILabel>("Master/master22/MasterDismissLabel",trans);
		// btnDel sits in master22 and is a different button from btnDelFriend in the friends list,
		// though both route to ButtonClickHandler.
		btnDel = ObjectUtil.Find<UIZoomButton>("Master/master22/BtnDel",trans);
		if(btnDel != null)
		{
			btnDelListener = UIEventListener.Get(btnDel.gameObject);
			btnDelListener.onClick = ButtonClickHandler;
		}
		vip = ObjectUtil.Find<Transform>("Master/master22/Vip",trans);
		bkg = ObjectUtil.Find<UISprite>("Master/master22/Vip/Bkg",trans);
		masterVipLabel = ObjectUtil.Find<UILabel>("Master/master22/Vip/MasterVipLabel",trans);
		scrollBar5 = ObjectUtil.Find<UIScrollBar>("Master/master22/Scroll Bar",trans);
		// A second set of count badges, suffixed with 0, sits at the prefab root beside the first
		// set and is bound the same way.
		count_Apply0 = ObjectUtil.Find<TweenScale>("Count_Apply0",trans);
		txtNum_Apply0 = ObjectUtil.Find<UILabel>("Count_Apply0/txtNum_Apply0",trans);
		count_Friend0 = ObjectUtil.Find<TweenScale>("Count_Friend0",trans);
		txtNum_Friend0 = ObjectUtil.Find<UILabel>("Count_Friend0/txtNum_Friend0",trans);
		count_Slave0 = ObjectUtil.Find<TweenScale>("Count_Slave0",trans);
		txtNum_Slave0 = ObjectUtil.Find<UILabel>("Count_Slave0/txtNum_Slave0",trans);

		// Called only after every field and handler is in place, so any base logic that reads
		// these fields sees them bound.
		base.Initialite(buttonType, tips);
	}
}
