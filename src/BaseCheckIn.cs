/*
 * Binds the check-in panel's widgets by child path under its own transform. Initialite gives the
 * item list its cell prefab path and its update and selection handlers, wires an optional help
 * button to ButtonClickHandler, and looks up the title and scroll bar. The nested PanelItemList
 * keeps, for each cell GameObject, a Cell struct holding the widgets inside that list cell, so
 * repeat calls skip the path searches.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 基本签到界面
/// </summary>
public class BaseCheckIn : UITemplate
{
    public UILoopDraggablePanel itemList;

    public UIZoomButton helpBtn;
    public UIEventListener helpBtnListener;

    public UILabel title;
    public UIScrollBar scrollBar;

    protected override void Initialite()
    {
        var prefabRoot = transform;

        itemList = ObjectUtil.Find<UILoopDraggablePanel>("ItemList", prefabRoot);

        itemList.PrefabPath = "Cell/CheckIn_ItemList_Cell";
        // Handlers are added with +=, which keeps any already attached, so running Initialite
        // twice on the same panel attaches each one twice.
        itemList.onContentUpdate += OnContentUpdate;
        itemList.onContentSelected += OnContentSelected;

        helpBtn = ObjectUtil.Find<UIZoomButton>("helpBtn", prefabRoot);
        // Only a found helpBtn gets a listener; otherwise helpBtnListener keeps its previous
        // value. Assigning onClick with = replaces any earlier click handler on that listener.
        if (helpBtn != null)
        {
            helpBtnListener = UIEventListener.Get(helpBtn.gameObject);
            helpBtnListener.onClick = ButtonClickHandler;
        }

        title = ObjectUtil.Find<UILabel>("TOP/Title", prefabRoot);
        scrollBar = ObjectUtil.Find<UIScrollBar>("Scroll Bar", prefabRoot);
    }

    protected static class PanelItemList
    {
        /// <summary>
        /// Static, so one cache serves every BaseCheckIn instance, keyed by the cell GameObject;
        /// entries are only ever added here.
        /// </summary>
        static Dictionary<GameObject, Cell> CellDict = new Dictionary<GameObject, Cell>();

        /// <summary>
        /// A repeat call with the same object returns the stored Cell; a first call runs nine child
        /// searches, stores the result and returns it. cell must not be null, because Dictionary
        /// rejects null keys.
        /// </summary>
        public static Cell Get(GameObject cell)
        {
            if (CellDict.ContainsKey(cell))
            {
                return CellDict[cell];
            }
            else
            {
                var cellTransform = cell.transform;
                var result = new Cell();

                result.btnGet = ObjectUtil.Find<UIZoomButton>("ItemInfo/btnGet", cellTransform);
                result.btnTxt = ObjectUtil.Find<UILabel>("ItemInfo/btnGet/btnTxt", cellTransform);
                result.Item = ObjectUtil.Find<ItemRender>("ItemInfo/Item", cellTransform);
                result.Arrow = ObjectUtil.Find<UISprite>("ItemInfo/Arrow", cellTransform);
                result.BottomTxt = ObjectUtil.Find<UIRichText>("ItemInfo/BottomTxt", cellTransform);
                result.VipDoubleTips = ObjectUtil.Find<UIRichText>("ItemInfo/VipDoubleTips", cellTransform);
                result.txtTitle = ObjectUtil.Find<UILabel>("ItemInfo/txtTitle", cellTransform);
                result.VIPDouble = ObjectUtil.Find<Transform>("ItemInfo/VIPDouble", cellTransform);
                result.VIPDoubleLabel = ObjectUtil.Find<UILabel>("ItemInfo/VIPDouble/VIPDoubleLabel", cellTransform);

                CellDict[cell] = result;
                return result;
            }
        }

        /// <summary>
        /// Value type, so Get returns a copy: reassigning a field on it leaves the cached entry
        /// unchanged, though the component references it holds are the same objects.
        /// </summary>
        public struct Cell
        {
            public UIZoomButton btnGet;
            public UILabel btnTxt;
            public ItemRender Item;
            public UISprite Arrow;
            public UIRichText BottomTxt;
            public UIRichText VipDoubleTips;
            public UILabel txtTitle;
            public Transform VIPDouble;
            public UILabel VIPDoubleLabel;
        }
    }
}
