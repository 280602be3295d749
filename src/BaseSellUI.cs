/*
 * Sets up the screen built from the SellUI prefab: a scrolling element list, two buttons, four
 * slots each with an icon and a name label, and selection and summary labels. Initialite loads the
 * prefab and resolves each widget below UIBoard. It connects the buttons to ButtonClickHandler and
 * the list to its update and selection callbacks, then calls the base initialisation. List cells
 * get their widgets through PanelElementList, which caches the lookups per cell object.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseSellUI : UIBase
{
    public UIZoomButton btnSell;
    public UIEventListener btnSellListener;
    public UIZoomButton btnSellByStar;
    public UIEventListener btnSellByStarListener;
    public UILabel btnSellLabel;
    public UILoopDraggablePanel elementList;
    public Transform heroDecompose;
    public UISprite crossIcon;
    public UILabel allLabelName0;
    public UISprite crossIcon1;
    public UILabel allLabelName1;
    public UISprite crossIcon2;
    public UILabel allLabelName2;
    public UISprite crossIcon3;
    public UILabel allLabelName3;
    public UILabel selectTitle;
    public UILabel selectValue;
    public UILabel sellBtnLabel;
    public Transform selltInfo;
    public UILabel sellValue;
    public UILabel sellTitle;
    public UILabel tips;

    protected override void Initialite(HomeButtonType buttonType, string tips = null)
    {
        var transform = this.transform;
        UIBase.LoadUIPrefab(assetId != null ? assetId : "Prefabs/Gui/SellUI", transform, false);
        btnSell = ObjectUtil.Find<UIZoomButton>("UIBoard/BtnSell", transform);
        if (btnSell != null)
        {
            btnSellListener = UIEventListener.Get(btnSell.gameObject);
            btnSellListener.onClick = ButtonClickHandler;
        }
        btnSellByStar = ObjectUtil.Find<UIZoomButton>("UIBoard/BtnSellByStar", transform);
        if (btnSellByStar != null)
        {
            btnSellByStarListener = UIEventListener.Get(btnSellByStar.gameObject);
            btnSellByStarListener.onClick = ButtonClickHandler;
        }
        btnSellLabel = ObjectUtil.Find<UILabel>("UIBoard/BtnSellLabel", transform);
        elementList = ObjectUtil.Find<UILoopDraggablePanel>("UIBoard/ElementList", transform);
        // Cells are instantiated from this prefab path; that prefab must hold the ElementInfo and
        // HostName paths PanelElementList.Get searches for, or those lookups fail.
        elementList.PrefabPath = "Cell/SellUI_ElementList_Cell";
        elementList.onContentUpdate += OnContentUpdate;
        elementList.onContentSelected += OnContentSelected;
        heroDecompose = ObjectUtil.Find<Transform>("UIBoard/HeroDecompose", transform);
        // Each of the four slots Cell0 to Cell3 has a child with the same name crossIcon, so only
        // the slot folder in the path tells the icons apart; the label names carry the index
        // themselves.
        crossIcon = ObjectUtil.Find<UISprite>("UIBoard/HeroDecompose/AllCrossIcon/Cell0/crossIcon", transform);
        allLabelName0 = ObjectUtil.Find<UILabel>("UIBoard/HeroDecompose/AllCrossIcon/Cell0/AllLabelName0", transform);
        crossIcon1 = ObjectUtil.Find<UISprite>("UIBoard/HeroDecompose/AllCrossIcon/Cell1/crossIcon", transform);
        allLabelName1 = ObjectUtil.Find<UILabel>("UIBoard/HeroDecompose/AllCrossIcon/Cell1/AllLabelName1", transform);
        crossIcon2 = ObjectUtil.Find<UISprite>("UIBoard/HeroDecompose/AllCrossIcon/Cell2/crossIcon", transform);
        allLabelName2 = ObjectUtil.Find<UILabel>("UIBoard/HeroDecompose/AllCrossIcon/Cell2/AllLabelName2", transform);
        crossIcon3 = ObjectUtil.Find<UISprite>("UIBoard/HeroDecompose/AllCrossIcon/Cell3/crossIcon", transform);
        allLabelName3 = ObjectUtil.Find<UILabel>("UIBoard/HeroDecompose/AllCrossIcon/Cell3/AllLabelName3", transform);
        selectTitle = ObjectUtil.Find<UILabel>("UIBoard/SelectInfo/SelectTitle", transform);
        selectValue = ObjectUtil.Find<UILabel>("UIBoard/SelectInfo/SelectValue", transform);
        sellBtnLabel = ObjectUtil.Find<UILabel>("UIBoard/SellBtnLabel", transform);
        // SellValue is a child of selltInfo, while SellTitle sits directly under UIBoard.
        selltInfo = ObjectUtil.Find<Transform>("UIBoard/SelltInfo", transform);
        sellValue = ObjectUtil.Find<UILabel>("UIBoard/SelltInfo/SellValue", transform);
        sellTitle = ObjectUtil.Find<UILabel>("UIBoard/SellTitle", transform);
        // this.tips is needed because the parameter tips shadows the field; the base call receives
        // the string.
        this.tips = ObjectUtil.Find<UILabel>("UIBoard/Tips", transform);
        base.Initialite(buttonType, tips);
    }

    protected static class PanelElementList {
        /// <summary>
        /// Static and shared by all instances of this screen; it is a separate cache from the one
        /// with the same name in BaseReplaceUI, since each is nested in its own class.
        /// </summary>
        private static Dictionary<GameObject, Cell> CellDict = new Dictionary<GameObject, Cell>();
        /// <summary>
        /// The first call for a cell runs two finds and stores the result; later calls for the same
        /// GameObject return the stored struct.
        /// </summary>
        public static Cell Get(GameObject cell) {
            if(CellDict.ContainsKey(cell))
                return CellDict[cell];
            var transform = cell.transform;
            var cellStruct = new PanelElementList.Cell();
            cellStruct.ElementInfo = ObjectUtil.Find<Transform>("ElementInfo", transform);
            cellStruct.HostName = ObjectUtil.Find<UILabel>("ElementInfo/HostInfo/HostName", transform);
            CellDict[cell] = cellStruct;
            return cellStruct;
        }
        /// <summary>
        /// Returned by value, so editing a returned Cell does not alter the one kept in the cache.
        /// </summary>
        public struct Cell {
            public Transform ElementInfo;
            public UILabel HostName;
        }
    }
}
