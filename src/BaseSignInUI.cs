/*
 * Wires a scrolling item list and its scroll bar on an object whose children already exist, and
 * caches the per-cell ItemRender lookups through PanelItemList.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseSignInUI : UITemplate
{
    public UILoopDraggablePanel itemList;
    public UIScrollBar scrollBar;

    /// <summary>
    /// Unlike the UIBase screens, this template loads no prefab and makes no base call; ItemList
    /// and Scroll Bar must already be children of its own transform.
    /// </summary>
    protected override void Initialite()
    {
        var transform = this.transform;
        itemList = ObjectUtil.Find<UILoopDraggablePanel>("ItemList", transform);
        itemList.PrefabPath = "Cell/SignInUI_ItemList_Cell";
        itemList.onContentUpdate += OnContentUpdate;
        itemList.onContentSelected += OnContentSelected;
        scrollBar = ObjectUtil.Find<UIScrollBar>("Scroll Bar", transform);
    }

    protected static class PanelItemList {
        private static Dictionary<GameObject, Cell> CellDict = new Dictionary<GameObject, Cell>();
        /// <summary>
        /// Caches the ItemRender found at ItemInfo/Item for each cell object, so only the first
        /// call per cell performs the find.
        /// </summary>
        public static Cell Get(GameObject cell) {
            if(CellDict.ContainsKey(cell))
                return CellDict[cell];
            var transform = cell.transform;
            var cellStruct = new PanelItemList.Cell();
            cellStruct.Item = ObjectUtil.Find<ItemRender>("ItemInfo/Item", transform);
            CellDict[cell] = cellStruct;
            return cellStruct;
        }
        public struct Cell {
            public ItemRender Item;
        }
    }
}
