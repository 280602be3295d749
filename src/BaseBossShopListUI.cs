/*
 * Binds the boss shop list screen. After loading its prefab, it wires the close button, gives the
 * goods list its cell prefab and update/selection callbacks, and binds the scroll bar, money
 * label, sign sprite and title. The nested PanelGoodsList caches the buy button found inside each
 * cell GameObject, so repeated Get calls for the same row skip the path lookup.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseBossShopListUI : UIBase
{
    public UIZoomButton btnClose;
    public UIEventListener btnCloseListener;
    public UILoopDraggablePanel goodsList;
    public UIScrollBar scrollBar;
    public UISprite sign;
    public UILabel textMyMoney;
    public UILabel title;
    
    protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
    {
        Transform parent = this.transform;
        UIBase.LoadUIPrefab(this.assetId == null ? "Prefabs/Gui/BossShopListUI" : this.assetId,parent, false);
        this.btnClose = ObjectUtil.Find<UIZoomButton>("BtnClose", parent);
        if (this.btnClose != null)
        {
            this.btnCloseListener = UIEventListener.Get(this.btnClose.gameObject);
            this.btnCloseListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        // The goods list is configured without a null check, so ListTable/GoodsList must be
        // present in the loaded prefab.
        this.goodsList = ObjectUtil.Find<UILoopDraggablePanel>("ListTable/GoodsList", parent);
        this.goodsList.PrefabPath = "Cell/BossShopListUI_GoodsList_Cell";
        // Only update and selection are subscribed here; cell clicks are not routed to this
        // screen.
        this.goodsList.onContentUpdate += new UILoopDraggablePanel.OnContentUpdate(this.OnContentUpdate);
        this.goodsList.onContentSelected += new UILoopDraggablePanel.OnContentSelected(this.OnContentSelected);
        this.scrollBar = ObjectUtil.Find<UIScrollBar>("Scroll Bar", parent);
        this.sign = ObjectUtil.Find<UISprite>("Sign", parent);
        this.textMyMoney = ObjectUtil.Find<UILabel>("TextMyMoney", parent);
        this.title = ObjectUtil.Find<UILabel>("Title", parent);
        base.Initialite(buttonType, tips);
    }
    
    protected static class PanelGoodsList
    {
        public struct Cell
        {
            public UIZoomButton BtnBuy;
        }
        
        /// <summary>
        /// The cache is static, so one dictionary serves every instance of the screen; Get only
        /// ever adds entries.
        /// </summary>
        static private Dictionary<GameObject, BaseBossShopListUI.PanelGoodsList.Cell> CellDict = new Dictionary<GameObject, BaseBossShopListUI.PanelGoodsList.Cell>();
        
        /// <summary>
        /// For a known cell, returns the cached struct. On the first call for a cell, it finds
        /// ListInfo/BtnBuy under that cell, stores the result and returns it. Because Cell is a
        /// struct, callers get a copy, and changing that copy does not alter the cache.
        /// </summary>
        public static BaseBossShopListUI.PanelGoodsList.Cell Get(GameObject cell)
        {
            BaseBossShopListUI.PanelGoodsList.Cell result;
            if (CellDict.ContainsKey(cell))
            {
                result = CellDict[cell];
                return result;
            }
            Transform parent = cell.transform;
            result = default(BaseBossShopListUI.PanelGoodsList.Cell);
            result.BtnBuy = ObjectUtil.Find<UIZoomButton>("ListInfo/BtnBuy", parent);
            // The entry is stored even if the lookup gave null, so a cell lacking the button is
            // never searched again.
            CellDict[cell] = result;
            return result;
        }
    }
}
