/*
 * Builds the achievement screen's view layer. Initialite loads a prefab, either the one named by
 * assetId or a default path, then finds each named child under the root and stores it in a public
 * field for derived code to use. The get-all button is routed to UIBase's ButtonClickHandler, and
 * the looping list is routed to its OnContentUpdate and OnContentSelected handlers.
 * base.Initialite runs last, once every field is set. PanelAcheiveList caches the child lookups
 * for each list cell, so the search runs once per cell GameObject.
 */
using System.Collections.Generic;

using UnityEngine;

public class BaseAchieveUI : UIBase
{
    public UIZoomButton btnGetAll;
    public UIEventListener btnGetAllListener;
    public UILoopDraggablePanel acheiveList;
    public UILabel tips;
    public UIScrollBar scrollBar;

    /// <summary>
    /// Parent of every tab button and count badge; all lookups below start with "topBtns/".
    /// </summary>
    public UIGroup topBtns;

    /// <summary>
    /// Each tab pairs a TabRender with its normal and selected backgrounds. The numeric suffix on
    /// the background fields follows Initialite's order: none for Daily, then 1 for Battle, 2 for
    /// Pay, 3 for Week and 4 for Collect.
    /// </summary>
    public TabRender btnDaily;
    public UISprite background_normal;
    public UISprite background_selected;

    public TabRender btnBattle;
    public UISprite background_normal1;
    public UISprite background_selected1;

    public TabRender btnPay;
    public UISprite background_normal2;
    public UISprite background_selected2;

    public TabRender btnWeek;
    public UISprite background_normal3;
    public UISprite background_selected3;

    public TabRender btCollect;
    public UISprite background_normal4;
    public UISprite background_selected4;

    /// <summary>
    /// Count badges are a TweenScale with a sprite and a label. Each of the five categories has two
    /// sets, one plain and one with a "1" suffix, so the declaration order here does not follow the
    /// tab order.
    /// </summary>
    public TweenScale count_Battle1;
    public UISprite spNum_Battle1;
    public UILabel txtNum_Battle1;

    public TweenScale count_Collect;
    public UISprite spNum_collect;
    public UILabel txtNum_Collect;

    public TweenScale count_Collect1;
    public UISprite spNum_collect1;
    public UILabel txtNum_Collect1;

    public TweenScale count_Daily;
    public UISprite spNum_Daily;
    public UILabel txtNum_Daily;

    public TweenScale count_Daily1;
    public UISprite spNum_Daily1;
    public UILabel txtNum_Daily1;

    public TweenScale count_Pay1;
    public UISprite spNum_Pay1;
    public UILabel txtNum_Pay1;

    public TweenScale count_Week;
    public UISprite spNum_Week;
    public UILabel txtNum_Week;

    public TweenScale count_Pay;
    public UISprite spNum_Pay;
    public UILabel txtNum_Pay;

    public TweenScale count_Battle;
    public UISprite spNum_Battle;
    public UILabel txtNum_Battle;

    public TweenScale count_Week1;
    public UISprite spNum_Week1;
    public UILabel txtNum_Week1;

    protected override void Initialite(HomeButtonType buttonType, string tips = null)
    {
        Transform transform = this.transform;
        // A non-null assetId replaces the default prefab. Every lookup below searches the loaded
        // hierarchy, so that prefab must contain the same child paths.
        LoadUIPrefab(this.assetId == null ? "Prefabs/Gui/AchieveUI" : this.assetId, transform, false);
        btnGetAll = ObjectUtil.Find<UIZoomButton>("BtnGetAll", transform);
        // Only the get-all button is null-checked. If it is missing, btnGetAllListener stays null
        // and no click is wired.
        if (btnGetAll != null)
        {
            btnGetAllListener = UIEventListener.Get(btnGetAll.gameObject);
            // Plain assignment replaces any onClick delegate already on that listener instead of
            // adding to it.
            btnGetAllListener.onClick = ButtonClickHandler;
        }
        
        // No null check here: the next lines dereference the list, so the prefab must contain
        // "AcheiveList".
        acheiveList = ObjectUtil.Find<UILoopDraggablePanel>("AcheiveList", transform);
        // Cells are created from this prefab, and PanelAcheiveList.Get expects its
        // AwardInfo/ItemInfo and spBg_Treasure children.
        acheiveList.PrefabPath = "Cell/AchieveUI_AcheiveList_Cell";
        // These use +=, so running Initialite again on the same list registers each handler a
        // second time.
        acheiveList.onContentUpdate += OnContentUpdate;
        acheiveList.onContentSelected += OnContentSelected;
        
        // This assigns the label field. The tips parameter, which shares its name, is a separate
        // string that is only passed to base.Initialite.
        this.tips = ObjectUtil.Find<UILabel>("Tips", transform);
        scrollBar = ObjectUtil.Find<UIScrollBar>("Scroll Bar", transform);

        topBtns = ObjectUtil.Find<UIGroup>("topBtns", transform);

        btnDaily = ObjectUtil.Find<TabRender>("topBtns/BtnDaily", transform);
        // Background paths are resolved from the screen root, not from btnDaily, so each one
        // repeats the full tab path.
        background_normal = ObjectUtil.Find<UISprite>("topBtns/BtnDaily/Background_normal", transform);
        background_selected = ObjectUtil.Find<UISprite>("topBtns/BtnDaily/Background_selected", transform);

        btnBattle = ObjectUtil.Find<TabRender>("topBtns/BtnBattle", transform);
        background_normal1 = ObjectUtil.Find<UISprite>("topBtns/BtnBattle/Background_normal", transform);
        background_selected1 = ObjectUtil.Find<UISprite>("topBtns/BtnBattle/Background_selected", transform);

        btnPay = ObjectUtil.Find<TabRender>("topBtns/BtnPay", transform);
        background_normal2 = ObjectUtil.Find<UISprite>("topBtns/BtnPay/Background_normal", transform);
        background_selected2 = ObjectUtil.Find<UISprite>("topBtns/BtnPay/Background_selected", transform);

        btnWeek = ObjectUtil.Find<TabRender>("topBtns/BtnWeek", transform);
        background_normal3 = ObjectUtil.Find<UISprite>("topBtns/BtnWeek/Background_normal", transform);
        background_selected3 = ObjectUtil.Find<UISprite>("topBtns/BtnWeek/Background_selected", transform);

        btCollect = ObjectUtil.Find<TabRender>("topBtns/BtCollect", transform);
        background_normal4 = ObjectUtil.Find<UISprite>("topBtns/BtCollect/Background_normal", transform);
        background_selected4 = ObjectUtil.Find<UISprite>("topBtns/BtCollect/Background_selected", transform);

        // The badges are siblings of the tab buttons under topBtns, not children of them, so they
        // move and show independently of the tabs.
        count_Battle1 = ObjectUtil.Find<TweenScale>("topBtns/Count_Battle1", transform);
        spNum_Battle1 = ObjectUtil.Find<UISprite>("topBtns/Count_Battle1/spNum_Battle1", transform);
        txtNum_Battle1 = ObjectUtil.Find<UILabel>("topBtns/Count_Battle1/txtNum_Battle1", transform);

        count_Collect = ObjectUtil.Find<TweenScale>("topBtns/Count_Collect", transform);
        spNum_collect = ObjectUtil.Find<UISprite>("topBtns/Count_Collect/spNum_collect", transform);
        txtNum_Collect = ObjectUtil.Find<UILabel>("topBtns/Count_Collect/txtNum_Collect", transform);

        count_Collect1 = ObjectUtil.Find<TweenScale>("topBtns/Count_Collect1", transform);
        spNum_collect1 = ObjectUtil.Find<UISprite>("topBtns/Count_Collect1/spNum_collect1", transform);
        txtNum_Collect1 = ObjectUtil.Find<UILabel>("topBtns/Count_Collect1/txtNum_Collect1", transform);

        count_Daily = ObjectUtil.Find<TweenScale>("topBtns/Count_Daily", transform);
        spNum_Daily = ObjectUtil.Find<UISprite>("topBtns/Count_Daily/spNum_Daily", transform);
        txtNum_Daily = ObjectUtil.Find<UILabel>("topBtns/Count_Daily/txtNum_Daily", transform);

        count_Daily1 = ObjectUtil.Find<TweenScale>("topBtns/Count_Daily1", transform);
        spNum_Daily1 = ObjectUtil.Find<UISprite>("topBtns/Count_Daily1/spNum_Daily1", transform);
        txtNum_Daily1 = ObjectUtil.Find<UILabel>("topBtns/Count_Daily1/txtNum_Daily1", transform);

        count_Pay1 = ObjectUtil.Find<TweenScale>("topBtns/Count_Pay1", transform);
        spNum_Pay1 = ObjectUtil.Find<UISprite>("topBtns/Count_Pay1/spNum_Pay1", transform);
        txtNum_Pay1 = ObjectUtil.Find<UILabel>("topBtns/Count_Pay1/txtNum_Pay1", transform);

        count_Week = ObjectUtil.Find<TweenScale>("topBtns/Count_Week", transform);
        spNum_Week = ObjectUtil.Find<UISprite>("topBtns/Count_Week/spNum_Week", transform);
        txtNum_Week = ObjectUtil.Find<UILabel>("topBtns/Count_Week/txtNum_Week", transform);

        count_Pay = ObjectUtil.Find<TweenScale>("topBtns/Count_Pay", transform);
        spNum_Pay = ObjectUtil.Find<UISprite>("topBtns/Count_Pay/spNum_Pay", transform);
        txtNum_Pay = ObjectUtil.Find<UILabel>("topBtns/Count_Pay/txtNum_Pay", transform);

        count_Battle = ObjectUtil.Find<TweenScale>("topBtns/Count_Battle", transform);
        spNum_Battle = ObjectUtil.Find<UISprite>("topBtns/Count_Battle/spNum_Battle", transform);
        txtNum_Battle = ObjectUtil.Find<UILabel>("topBtns/Count_Battle/txtNum_Battle", transform);

        count_Week1 = ObjectUtil.Find<TweenScale>("topBtns/Count_Week1", transform);
        spNum_Week1 = ObjectUtil.Find<UISprite>("topBtns/Count_Week1/spNum_Week1", transform);
        txtNum_Week1 = ObjectUtil.Find<UILabel>("topBtns/Count_Week1/txtNum_Week1", transform);
        // Called only after every lookup and after the list handlers are attached.
        base.Initialite(buttonType, tips);
    }
    /// <summary>
    /// Static, so one cache serves every instance of this screen for the life of the app domain.
    /// </summary>
    protected static class PanelAcheiveList
    {
        /// <summary>
        /// Keyed by the cell GameObject, so a cell that the looping panel reuses for other data
        /// hits the cache instead of searching again.
        /// </summary>
        private static Dictionary<GameObject, Cell> CellDict = new Dictionary<GameObject, Cell>();
        /// <summary>
        /// A struct, so Get returns a copy: assigning a field on the returned value does not change
        /// the cached entry.
        /// </summary>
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
        public static Cell Get(GameObject cell)
        {
            // A null cell throws here, because Dictionary rejects null keys. A hit costs two
            // lookups, ContainsKey and then the indexer.
            if (CellDict.ContainsKey(cell))
                return CellDict[cell];

            Transform transform = cell.transform;
            Cell cellData = new Cell();
            // Paths are relative to the cell root. The item visuals sit under AwardInfo/ItemInfo,
            // and StarCount sits under the Star transform.
            cellData.Frame = ObjectUtil.Find<UISprite>("AwardInfo/ItemInfo/Frame", transform);
            cellData.CollectionTag = ObjectUtil.Find<UISprite>("AwardInfo/ItemInfo/CollectionInfo/CollectionTag", transform);
            cellData.CollectionTip = ObjectUtil.Find<UILabel>("AwardInfo/ItemInfo/CollectionInfo/CollectionTip", transform);
            cellData.Relation = ObjectUtil.Find<UISprite>("AwardInfo/ItemInfo/Relation", transform);
            cellData.NumCount = ObjectUtil.Find<UILabel>("AwardInfo/ItemInfo/NumCount", transform);
            cellData.StrengthenLevel = ObjectUtil.Find<UILabel>("AwardInfo/ItemInfo/StrengthenLevel", transform);
            cellData.Star = ObjectUtil.Find<Transform>("AwardInfo/ItemInfo/Star", transform);
            cellData.StarCount = ObjectUtil.Find<UILabel>("AwardInfo/ItemInfo/Star/StarCount", transform);
            // The treasure background and its button sit at the cell root, outside AwardInfo.
            cellData.spBg_Treasure = ObjectUtil.Find<UISprite>("spBg_Treasure", transform);
            cellData.BtnTreasure = ObjectUtil.Find<UIZoomButton>("spBg_Treasure/BtnTreasure", transform);
            // Stored only after all lookups succeed, so a lookup that throws leaves the cell
            // uncached and retried on the next call.
            CellDict.Add(cell, cellData);
            return cellData;
        }
    }
}
