/*
 * Declares two list-based screens, each binding its widgets after loading a default or supplied
 * prefab. The tollgate screen has left and right buttons, a content list, a scroll bar and a tab
 * list; the tower award list screen has a title, background, list and scroll bar. The nested
 * static classes map a list cell GameObject to a struct of its child widgets, resolving the paths
 * on first request and caching the result per GameObject for later calls. Each
 * UILoopDraggablePanel is given a cell prefab path and wired to the shared OnContentUpdate and
 * OnContentSelected handlers.
 */
using UnityEngine;
using System.Collections.Generic;
#region New Tollgate System
public class BaseTollgateUI : UIBase
{
    #region PanelContentList
    /// <summary>
    /// Per-cell widget lookup for the ContentList cells; PanelTabList does the same for TabList
    /// cells.
    /// </summary>
    protected static class PanelContentList
    {
        #region Struct Declaration
        /// <summary>
        /// A value type, so Get hands back a copy: reassigning a field on it does not change the
        /// cached entry, though the widget references it holds point at the same components.
        /// </summary>
        public struct Cell
        {
            public UILabel StarCount;
            public UITexture ItemPic;
            public UISprite Count;
            public UILabel CountLabel;
            public UILabel HeadLabel;
            public UITexture SpriteHead;
            public UISprite SpriteLock;
            public UISprite SpriteMask;
            public UISprite Sprite0;
            public UISprite Sprite1;
            public UISprite Sprite2;
            public UIZoomButton BtnChallenge;
        };
        #endregion
        #region Cell Getter
        /// <summary>
        /// Static, so the cache is shared by every BaseTollgateUI instance and subclass; entries
        /// are added in Get and not removed in this class.
        /// </summary>
        private static Dictionary<GameObject, Cell> CellDict = new Dictionary<GameObject, Cell>();
        /// <summary>
        /// The first call for a GameObject resolves twelve child paths and stores them, and later
        /// calls return the stored struct without searching. A null cell makes the dictionary throw
        /// ArgumentNullException.
        /// </summary>
        public static Cell Get(GameObject cell)
        {
            if(CellDict.ContainsKey(cell))
            {
                return CellDict[cell];
            }
            Transform thisTransform = cell.transform;
            // C# definite assignment requires every Cell field to be set before temp is stored, so
            // a new field without a matching Find here fails to compile.
            Cell temp;
            temp.StarCount = ObjectUtil.Find<UILabel>("ItemIcon/ItemInfo/Star/StarCount", thisTransform);
            temp.ItemPic = ObjectUtil.Find<UITexture>("ItemIcon/ItemInfo/ItemPic", thisTransform);
            temp.Count = ObjectUtil.Find<UISprite>("LeftHead/Count", thisTransform);
            temp.CountLabel = ObjectUtil.Find<UILabel>("LeftHead/Count/CountLabel", thisTransform);
            temp.HeadLabel = ObjectUtil.Find<UILabel>("LeftHead/HeadLabel", thisTransform);
            temp.SpriteHead = ObjectUtil.Find<UITexture>("LeftHead/SpriteHead", thisTransform);
            temp.SpriteLock = ObjectUtil.Find<UISprite>("Lock/SpriteLock", thisTransform);
            temp.SpriteMask = ObjectUtil.Find<UISprite>("Lock/SpriteMask", thisTransform);
            temp.Sprite0 = ObjectUtil.Find<UISprite>("Stars/Sprite0", thisTransform);
            temp.Sprite1 = ObjectUtil.Find<UISprite>("Stars/Sprite1", thisTransform);
            temp.Sprite2 = ObjectUtil.Find<UISprite>("Stars/Sprite2", thisTransform);
            temp.BtnChallenge = ObjectUtil.Find<UIZoomButton>("BtnChallenge", thisTransform);
            CellDict[cell] = temp;
            return temp;
        }
        #endregion
        }
    #endregion
    #region Mothod And Properties

    //Fields
    public UIZoomButton btnToLeft;
    public UIEventListener btnToLeftListener;
    /// <summary>
    /// contentList and tabList both feed the same two handler methods.
    /// </summary>
    public UILoopDraggablePanel contentList;
    public UIScrollBar scrollBar;
    public UILoopDraggablePanel tabList;
    public UIZoomButton btnToRight;
    public UIEventListener btnToRightListener;

    protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
    {

        Transform thisTransform = transform;
        // A null assetId selects the default TollgateUI prefab; the lookups below depend on it
        // being loaded first.
        UIBase.LoadUIPrefab(assetId == null ? "Prefabs/Gui/TollgateUI" : assetId, thisTransform, false);
        btnToLeft = ObjectUtil.Find<UIZoomButton>("BtnToLeft", thisTransform);
        if (btnToLeft != null)
        {
            btnToLeftListener = UIEventListener.Get(btnToLeft.gameObject);
            btnToLeftListener.onClick = ButtonClickHandler;
        }
        // No null check precedes the PrefabPath assignment, so the prefab must contain ContentList
        // and, below, TabList.
        contentList = ObjectUtil.Find<UILoopDraggablePanel>("ContentList", thisTransform);
        // Set before the event hooks, this names the cell prefab the loop panel builds its rows
        // from.
        contentList.PrefabPath="Cell/TollgateUI_ContentList_Cell";
        contentList.onContentUpdate += OnContentUpdate;
        contentList.onContentSelected += OnContentSelected;
        scrollBar = ObjectUtil.Find<UIScrollBar>("Scroll Bar", thisTransform);
        tabList = ObjectUtil.Find<UILoopDraggablePanel>("TabList", thisTransform);
        tabList.PrefabPath="Cell/TollgateUI_TabList_Cell";
        tabList.onContentUpdate += OnContentUpdate;
        tabList.onContentSelected += OnContentSelected;
        btnToRight = ObjectUtil.Find<UIZoomButton>("BtnToRight", thisTransform);
        if (btnToRight != null)
        {
            btnToRightListener = UIEventListener.Get(btnToRight.gameObject);
            btnToRightListener.onClick = ButtonClickHandler;
        }
        // Runs after both panels and both buttons are bound.
        base.Initialite(buttonType, tips);
    }

    #endregion
    #region New Tollgate PanelTabList
    protected static class PanelTabList
    {
        #region Struct Declaration
        public struct Cell
        {
            public UISprite Icon;
            public UILabel Label;
            public UISprite Icon1;
            public UILabel Label1;
        };
        #endregion
        #region Cell Getter
        private static Dictionary<GameObject, Cell> CellDict = new Dictionary<GameObject, Cell>();
        /// <summary>
        /// Same caching as PanelContentList.Get, with a separate static dictionary. Icon and Label
        /// come from SpriteSelectBkg, and Icon1 and Label1 come from SpriteBkg, both using the same
        /// child names.
        /// </summary>
        public static Cell Get(GameObject cell)
        {
            if(CellDict.ContainsKey(cell))
            {
                return CellDict[cell];
            }
            Transform thisTransform = cell.transform;
            Cell temp;
            temp.Icon = ObjectUtil.Find<UISprite>("SpriteSelectBkg/Icon", thisTransform);
            temp.Label = ObjectUtil.Find<UILabel>("SpriteSelectBkg/Label", thisTransform);
            temp.Icon1 = ObjectUtil.Find<UISprite>("SpriteBkg/Icon", thisTransform);
            temp.Label1 = ObjectUtil.Find<UILabel>("SpriteBkg/Label", thisTransform);
            CellDict[cell] = temp;
            return temp;
        }
        #endregion
        }
    #endregion
}
#endregion
#region New Tollgate TowerAwardListUI
public class BaseTowerAwardListUI : UIBase
{
    #region PanelList
    protected static class PanelList
    {
        #region Struct Declaration
        public struct Cell
        {
            public UIGroup AwardGroup;
	        public Transform SmallItemIcon1;
	        public UILabel StarCount;
	        public UITexture ItemPic;
	        public Transform SmallItemIcon2;
	        public UILabel StarCount1;
	        public UITexture ItemPic1;
        };
        #endregion
        #region Cell Getter
        private static Dictionary<GameObject, Cell> CellDict = new Dictionary<GameObject, Cell>();
        /// <summary>
        /// Same cache pattern. Each cell exposes two icon slots under AwardGroup, and the second
        /// slot's star count and picture are bound to StarCount1 and ItemPic1.
        /// </summary>
        public static Cell Get(GameObject cell)
        {
            if(CellDict.ContainsKey(cell))
            {
                return CellDict[cell];
            }
            Transform thisTransform = cell.transform;
            Cell temp;
	        temp.AwardGroup = ObjectUtil.Find<UIGroup>("AwardGroup", thisTransform);
	        temp.SmallItemIcon1 = ObjectUtil.Find<Transform>("AwardGroup/SmallItemIcon1", thisTransform);
	        temp.StarCount = ObjectUtil.Find<UILabel>("AwardGroup/SmallItemIcon1/Star/StarCount", thisTransform);
	        temp.ItemPic = ObjectUtil.Find<UITexture>("AwardGroup/SmallItemIcon1/ItemPic", thisTransform);
	        temp.SmallItemIcon2 = ObjectUtil.Find<Transform>("AwardGroup/SmallItemIcon2", thisTransform);
	        temp.StarCount1 = ObjectUtil.Find<UILabel>("AwardGroup/SmallItemIcon2/Star/StarCount", thisTransform);
	        temp.ItemPic1 = ObjectUtil.Find<UITexture>("AwardGroup/SmallItemIcon2/ItemPic", thisTransform);
            CellDict[cell] = temp;
            return temp;
        }
        #endregion
        }
    #endregion
    #region Mothod And Properties

    //Fields
    public UISprite backGround1;
    public UILabel title;
    public UILoopDraggablePanel list;
    public UIScrollBar scrollBar;

    protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
    {

        Transform thisTransform = transform;
        // A null assetId selects the TowerAwardListUI prefab, and the list must exist in it
        // because PrefabPath is set with no null check.
        UIBase.LoadUIPrefab(assetId == null ? "Prefabs/Gui/TowerAwardListUI" : assetId, thisTransform, false);
        backGround1 = ObjectUtil.Find<UISprite>("BackGround1", thisTransform);
        title = ObjectUtil.Find<UILabel>("Title", thisTransform);
        list = ObjectUtil.Find<UILoopDraggablePanel>("List", thisTransform);
        list.PrefabPath="Cell/TowerAwardListUI_List_Cell";
        list.onContentUpdate += OnContentUpdate;
        list.onContentSelected += OnContentSelected;
        scrollBar = ObjectUtil.Find<UIScrollBar>("Scroll Bar", thisTransform);
        base.Initialite(buttonType, tips);
    }

    #endregion
    }
#endregion
