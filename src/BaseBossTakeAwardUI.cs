/*
 * Sets up the boss award-claim screen: the prefab is loaded, the close and take buttons are routed
 * to ButtonClickHandler, and the award list gets its cell prefab path and update/selection
 * callbacks before base.Initialite runs. PanelAwardList resolves the item widgets inside one award
 * cell and keeps them in a static dictionary keyed by the cell GameObject. The first Get for a
 * cell pays for eight path lookups; later calls return the stored struct.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseBossTakeAwardUI : UIBase
{
    public UIZoomButton btnClose;
    public UIEventListener btnCloseListener;
    public UIZoomButton btnTake;
    public UIEventListener btnTakeListener;
    public UILoopDraggablePanel awardList;
    public UIScrollBar scrollBar;
    public UILabel title;
    
    protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
    {
        Transform parent = this.transform;
        UIBase.LoadUIPrefab(this.assetId == null ? "Prefabs/Gui/BossTakeAwardUI" : this.assetId,parent, false);
        this.btnClose = ObjectUtil.Find<UIZoomButton>("BtnClose", parent);
        if (this.btnClose != null)
        {
            this.btnCloseListener = UIEventListener.Get(this.btnClose.gameObject);
            this.btnCloseListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.btnTake = ObjectUtil.Find<UIZoomButton>("BtnTake", parent);
        if (this.btnTake != null)
        {
            this.btnTakeListener = UIEventListener.Get(this.btnTake.gameObject);
            this.btnTakeListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        // There is no null check on awardList, so the prefab must contain ListTable/AwardList for
        // the following lines to run.
        this.awardList = ObjectUtil.Find<UILoopDraggablePanel>("ListTable/AwardList", parent);
        this.awardList.PrefabPath = "Cell/BossTakeAwardUI_AwardList_Cell";
        // As on the shop screen, only content update and selection are subscribed, not content
        // click.
        this.awardList.onContentUpdate += new UILoopDraggablePanel.OnContentUpdate(this.OnContentUpdate);
        this.awardList.onContentSelected += new UILoopDraggablePanel.OnContentSelected(this.OnContentSelected);
        this.scrollBar = ObjectUtil.Find<UIScrollBar>("Scroll Bar", parent);
        this.title = ObjectUtil.Find<UILabel>("Title", parent);
        base.Initialite(buttonType, tips);
    }
    
    /// <summary>
    /// The cache is shared across all instances and is never cleared by Get, so a cell's widget set
    /// is fixed after its first lookup.
    /// </summary>
    protected static class PanelAwardList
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
        
        static private Dictionary<GameObject, BaseBossTakeAwardUI.PanelAwardList.Cell> CellDict = new Dictionary<GameObject, BaseBossTakeAwardUI.PanelAwardList.Cell>();
        
        /// <summary>
        /// Example: the first call for a cell runs all eight Finds and caches the result. A second
        /// call with the same GameObject returns a copy of that cached struct without touching the
        /// hierarchy.
        /// </summary>
        public static BaseBossTakeAwardUI.PanelAwardList.Cell Get(GameObject cell)
        {
            BaseBossTakeAwardUI.PanelAwardList.Cell result;
            if (CellDict.ContainsKey(cell))
            {
                result = CellDict[cell];
                return result;
            }
            // Every path starts at AwardsInfo/award2/ItemInfo, so only that branch of the cell is
            // bound.
            Transform parent = cell.transform;
            result = default(BaseBossTakeAwardUI.PanelAwardList.Cell);
            result.Frame = ObjectUtil.Find<UISprite>("AwardsInfo/award2/ItemInfo/Frame", parent);
            result.CollectionTag = ObjectUtil.Find<UISprite>("AwardsInfo/award2/ItemInfo/CollectionInfo/CollectionTag", parent);
            result.CollectionTip = ObjectUtil.Find<UILabel>("AwardsInfo/award2/ItemInfo/CollectionInfo/CollectionTip", parent);
            result.Relation = ObjectUtil.Find<UISprite>("AwardsInfo/award2/ItemInfo/Relation", parent);
            result.NumCount = ObjectUtil.Find<UILabel>("AwardsInfo/award2/ItemInfo/NumCount", parent);
            result.StrengthenLevel = ObjectUtil.Find<UILabel>("AwardsInfo/award2/ItemInfo/StrengthenLevel", parent);
            // Star is bound as a bare Transform, with StarCount as the label beneath it.
            result.Star = ObjectUtil.Find<Transform>("AwardsInfo/award2/ItemInfo/Star", parent);
            result.StarCount = ObjectUtil.Find<UILabel>("AwardsInfo/award2/ItemInfo/Star/StarCount", parent);
            // The struct is cached even when some of its lookups returned null.
            CellDict[cell] = result;
            return result;
        }
    }
}
