/*
 * Builds a friends-list screen. Initialite loads the UI prefab under this object, looks up three
 * buttons and sends all their clicks to one shared ButtonClickHandler. It then sets up the looping
 * list panel with its cell prefab and content callbacks, and calls the base initialization last,
 * so every field is already filled when that runs. PanelFriendList caches each list cell's
 * widgets, keyed by the cell's GameObject.
 */
using System.Collections.Generic;
using UnityEngine;

public class BaseFriendsListUI : UIBase
{
    public UIZoomButton btnChallenge;

    public UIEventListener btnChallengeListener;

    public UIZoomButton btnCancel;

    public UIEventListener btnCancelListener;

    public UIZoomButton btnSortWithRank;

    public UIEventListener btnSortWithRankListener;

    public UILoopDraggablePanel friendList;

    public UILabel noticeLabel;

    public UIScrollBar scrollBar;

    protected override void Initialite(HomeButtonType buttonType, string tips = null)
    {
        Transform transform = base.transform;
        // A null assetId falls back to the default friends-list prefab path.
        LoadUIPrefab((assetId == null) ? "Prefabs/Gui/FriendsListUI" : assetId, transform, false);
        btnChallenge = ObjectUtil.Find<UIZoomButton>("BtnChallenge", transform);
        // Each button is optional: if it is not found, no listener is attached and its listener
        // field stays null.
        if (btnChallenge != null)
        {
            btnChallengeListener = UIEventListener.Get(btnChallenge.gameObject);
            btnChallengeListener.onClick = ButtonClickHandler;
        }
        btnCancel = ObjectUtil.Find<UIZoomButton>("BtnCancel", transform);
        if (btnCancel != null)
        {
            btnCancelListener = UIEventListener.Get(btnCancel.gameObject);
            btnCancelListener.onClick = ButtonClickHandler;
        }
        btnSortWithRank = ObjectUtil.Find<UIZoomButton>("BtnSortWithRank", transform);
        if (btnSortWithRank != null)
        {
            btnSortWithRankListener = UIEventListener.Get(btnSortWithRank.gameObject);
            btnSortWithRankListener.onClick = ButtonClickHandler;
        }
        friendList = ObjectUtil.Find<UILoopDraggablePanel>("ListTable/FriendList", transform);
        // The cell prefab path is set before the content callbacks are attached.
        friendList.PrefabPath = "Cell/FriendsListUI_FriendList_Cell";
        friendList.onContentClick += OnContentClick;
        friendList.onContentUpdate += OnContentUpdate;
        friendList.onContentSelected += OnContentSelected;
        noticeLabel = ObjectUtil.Find<UILabel>("NoticeLabel", transform);
        scrollBar = ObjectUtil.Find<UIScrollBar>("Scroll Bar", transform);
        base.Initialite(buttonType, tips);
    }

    protected static class PanelFriendList
    {
        /// <summary>
        /// Static, so the cache is shared by every list instance. The shown code only adds entries
        /// and never removes them.
        /// </summary>
        private static Dictionary<GameObject, Cell> CellDict;

        public struct Cell
        {
            public UIZoomButton BtnCancel;

            public FriendIcon Head;

            public UILabel HeroLevel;

            public UIZoomButton BtnOk;

            public UISprite Lock;

            public UILabel LockLabel;

            public UILabel LevelCount;
        }

        static PanelFriendList()
        {
            CellDict = new Dictionary<GameObject, Cell>();
        }

        /// <summary>
        /// The first call for a cell runs seven path lookups and stores the result. Later calls
        /// skip the lookups and return a copy of the cached struct, whose fields still point at the
        /// same widgets.
        /// </summary>
        public static Cell Get(GameObject cell)
        {
            Cell value;
            if (CellDict.TryGetValue(cell, out value))
            {
                return value;
            }
            Transform transform = cell.transform;
            value = default(Cell);
            value.BtnCancel = ObjectUtil.Find<UIZoomButton>("FriendsInfo/BtnCancel", transform);
            value.Head = ObjectUtil.Find<FriendIcon>("FriendsInfo/Head", transform);
            value.HeroLevel = ObjectUtil.Find<UILabel>("FriendsInfo/HeroInfo/HeroLevel", transform);
            value.BtnOk = ObjectUtil.Find<UIZoomButton>("FriendsInfo/BtnOk", transform);
            value.Lock = ObjectUtil.Find<UISprite>("FriendsInfo/Lock", transform);
            value.LockLabel = ObjectUtil.Find<UILabel>("FriendsInfo/Lock/LockLabel", transform);
            value.LevelCount = ObjectUtil.Find<UILabel>("FriendsInfo/StarLevelInfo/LevelCount", transform);
            CellDict[cell] = value;
            return value;
        }
    }
}
