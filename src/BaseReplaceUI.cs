/*
 * Builds a screen that shows a current item beside a substitute and offers a scrolling list to
 * pick from. Initialite first loads the layout prefab under this object. It then finds each widget
 * by its path below that root and stores it in a public field. It wires the take-off and replace
 * buttons to the shared click handler and the list to its content update and selection callbacks,
 * and hands over to the base initialisation only at the end. List cells get their widgets through
 * PanelElementList, which caches one struct of references per cell object so repeated refreshes
 * skip the path lookups.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseReplaceUI : UIBase
{
    /// <summary>
    /// Widgets for the current item; its ItemInfo children use the same relative paths that
    /// PanelElementList.Get looks up inside each list cell.
    /// </summary>
    public ReplaceRender curItem;
    public UISprite frame;
    public UISprite collectionTag;
    public UILabel collectionTip;
    public UISprite relation;
    public UILabel numCount;
    public UILabel strengthenLevel;
    public Transform star;
    public UILabel starCount;
    public UILabel curName;
    public Transform curInfo;
    public UIZoomButton btnTakeOff;
    public UIEventListener btnTakeOffListener;
    public Transform curEquipDetail;
    public Transform curProperty2;
    public UILabel curPropertyTitle2;
    public UILabel curPropertyValue2;
    public Transform curProperty3;
    public UILabel curPropertyTitle3;
    public UILabel curPropertyValue3;
    public Transform curProperty1;
    public UILabel curPropertyTitle1;
    public UILabel curPropertyValue1;
    public Transform curSkillDetail;
    public UILabel curSkillDesc;
    public Transform substituteInfo;
    public UISprite arrowTips;
    public Transform subInfo;
    public UIZoomButton btnReplace;
    public UIEventListener btnReplaceListener;
    /// <summary>
    /// Substitute-side counterparts: fields ending in 1 resolve the same child paths as the
    /// current-item fields, only under SubItem instead of CurItem.
    /// </summary>
    public ReplaceRender subItem;
    public UISprite frame1;
    public UISprite collectionTag1;
    public UILabel collectionTip1;
    public UISprite relation1;
    public UILabel numCount1;
    public UILabel strengthenLevel1;
    public Transform star1;
    public UILabel starCount1;
    public UILabel subName;
    public Transform subSkillDetail;
    public UILabel subSkillDesc;
    public Transform subEquipDetail;
    public Transform subProperty2;
    /// <summary>
    /// Only the substitute side has diff labels, one per property slot, each next to that slot's
    /// title and value.
    /// </summary>
    public UILabel diffValue2;
    public UILabel subPropertyTitle2;
    public UILabel subPropertyValue2;
    public Transform subProperty3;
    public UILabel diffValue3;
    public UILabel subPropertyTitle3;
    public UILabel subPropertyValue3;
    public Transform subProperty1;
    public UILabel diffValue1;
    public UILabel subPropertyTitle1;
    public UILabel subPropertyValue1;
    public UILabel actionTips;
    /// <summary>
    /// Recycling scroll list on the right; its cells are created from the prefab path set in
    /// Initialite and filled through the two callbacks hooked there.
    /// </summary>
    public UILoopDraggablePanel elementList;
    public Transform emptyTips;
    public UILabel noSourceLabel;
    public UILabel tips;

    /// <summary>
    /// Every lookup below is relative to this object's transform, so the prefab must be loaded
    /// first for those child paths to exist.
    /// </summary>
    protected override void Initialite(HomeButtonType buttonType, string tips = null)
    {
        var transform = this.transform;
        // An assetId set before this runs replaces the default prefab; the replacement layout must
        // keep the same child paths, since every lookup below depends on them.
        UIBase.LoadUIPrefab(assetId != null ? assetId : "Prefabs/Gui/ReplaceUI", transform, false);
        curItem = ObjectUtil.Find<ReplaceRender>("LeftArea/CurrentInfo/CurItem", transform);
        frame = ObjectUtil.Find<UISprite>("LeftArea/CurrentInfo/CurItem/ItemInfo/Frame", transform);
        collectionTag = ObjectUtil.Find<UISprite>("LeftArea/CurrentInfo/CurItem/ItemInfo/CollectionInfo/CollectionTag", transform);
        collectionTip = ObjectUtil.Find<UILabel>("LeftArea/CurrentInfo/CurItem/ItemInfo/CollectionInfo/CollectionTip", transform);
        relation = ObjectUtil.Find<UISprite>("LeftArea/CurrentInfo/CurItem/ItemInfo/Relation", transform);
        numCount = ObjectUtil.Find<UILabel>("LeftArea/CurrentInfo/CurItem/ItemInfo/NumCount", transform);
        strengthenLevel = ObjectUtil.Find<UILabel>("LeftArea/CurrentInfo/CurItem/ItemInfo/StrengthenLevel", transform);
        star = ObjectUtil.Find<Transform>("LeftArea/CurrentInfo/CurItem/ItemInfo/Star", transform);
        starCount = ObjectUtil.Find<UILabel>("LeftArea/CurrentInfo/CurItem/ItemInfo/Star/StarCount", transform);
        curName = ObjectUtil.Find<UILabel>("LeftArea/CurrentInfo/CurName", transform);
        curInfo = ObjectUtil.Find<Transform>("LeftArea/CurrentInfo/CurInfo", transform);
        btnTakeOff = ObjectUtil.Find<UIZoomButton>("LeftArea/CurrentInfo/CurInfo/BtnTakeOff", transform);
        // The button may be absent from the layout; then no listener is created or hooked, and
        // btnTakeOffListener keeps whatever value it already had.
        if (btnTakeOff != null)
        {
            btnTakeOffListener = UIEventListener.Get(btnTakeOff.gameObject);
            // Assignment rather than += replaces any earlier click delegate on this object; NGUI
            // passes the clicked GameObject, which lets the one ButtonClickHandler shared with
            // btnReplace tell the two buttons apart.
            btnTakeOffListener.onClick = ButtonClickHandler;
        }
        curEquipDetail = ObjectUtil.Find<Transform>("LeftArea/CurrentInfo/CurInfo/CurEquipDetail", transform);
        // The three property slots are found in the order 2, 3, 1; each lookup is independent, so
        // this order has no effect on the result.
        curProperty2 = ObjectUtil.Find<Transform>("LeftArea/CurrentInfo/CurInfo/CurEquipDetail/CurProperty2", transform);
        curPropertyTitle2 = ObjectUtil.Find<UILabel>("LeftArea/CurrentInfo/CurInfo/CurEquipDetail/CurProperty2/CurPropertyTitle2", transform);
        curPropertyValue2 = ObjectUtil.Find<UILabel>("LeftArea/CurrentInfo/CurInfo/CurEquipDetail/CurProperty2/CurPropertyValue2", transform);
        curProperty3 = ObjectUtil.Find<Transform>("LeftArea/CurrentInfo/CurInfo/CurEquipDetail/CurProperty3", transform);
        curPropertyTitle3 = ObjectUtil.Find<UILabel>("LeftArea/CurrentInfo/CurInfo/CurEquipDetail/CurProperty3/CurPropertyTitle3", transform);
        curPropertyValue3 = ObjectUtil.Find<UILabel>("LeftArea/CurrentInfo/CurInfo/CurEquipDetail/CurProperty3/CurPropertyValue3", transform);
        curProperty1 = ObjectUtil.Find<Transform>("LeftArea/CurrentInfo/CurInfo/CurEquipDetail/CurProperty1", transform);
        curPropertyTitle1 = ObjectUtil.Find<UILabel>("LeftArea/CurrentInfo/CurInfo/CurEquipDetail/CurProperty1/CurPropertyTitle1", transform);
        curPropertyValue1 = ObjectUtil.Find<UILabel>("LeftArea/CurrentInfo/CurInfo/CurEquipDetail/CurProperty1/CurPropertyValue1", transform);
        curSkillDetail = ObjectUtil.Find<Transform>("LeftArea/CurrentInfo/CurInfo/CurSkillDetail", transform);
        curSkillDesc = ObjectUtil.Find<UILabel>("LeftArea/CurrentInfo/CurInfo/CurSkillDetail/CurSkillDesc", transform);
        // SubstituteInfo groups the arrow sprite, the substitute panel and the action tip label,
        // while the replace button sits inside SubInfo next to the substitute item.
        substituteInfo = ObjectUtil.Find<Transform>("LeftArea/SubstituteInfo", transform);
        arrowTips = ObjectUtil.Find<UISprite>("LeftArea/SubstituteInfo/ArrowTips", transform);
        subInfo = ObjectUtil.Find<Transform>("LeftArea/SubstituteInfo/SubInfo", transform);
        btnReplace = ObjectUtil.Find<UIZoomButton>("LeftArea/SubstituteInfo/SubInfo/BtnReplace", transform);
        if (btnReplace != null)
        {
            btnReplaceListener = UIEventListener.Get(btnReplace.gameObject);
            btnReplaceListener.onClick = ButtonClickHandler;
        }
        subItem = ObjectUtil.Find<ReplaceRender>("LeftArea/SubstituteInfo/SubInfo/SubItem", transform);
        frame1 = ObjectUtil.Find<UISprite>("LeftArea/SubstituteInfo/SubInfo/SubItem/ItemInfo/Frame", transform);
        collectionTag1 = ObjectUtil.Find<UISprite>("LeftArea/SubstituteInfo/SubInfo/SubItem/ItemInfo/CollectionInfo/CollectionTag", transform);
        collectionTip1 = ObjectUtil.Find<UILabel>("LeftArea/SubstituteInfo/SubInfo/SubItem/ItemInfo/CollectionInfo/CollectionTip", transform);
        relation1 = ObjectUtil.Find<UISprite>("LeftArea/SubstituteInfo/SubInfo/SubItem/ItemInfo/Relation", transform);
        numCount1 = ObjectUtil.Find<UILabel>("LeftArea/SubstituteInfo/SubInfo/SubItem/ItemInfo/NumCount", transform);
        strengthenLevel1 = ObjectUtil.Find<UILabel>("LeftArea/SubstituteInfo/SubInfo/SubItem/ItemInfo/StrengthenLevel", transform);
        star1 = ObjectUtil.Find<Transform>("LeftArea/SubstituteInfo/SubInfo/SubItem/ItemInfo/Star", transform);
        starCount1 = ObjectUtil.Find<UILabel>("LeftArea/SubstituteInfo/SubInfo/SubItem/ItemInfo/Star/StarCount", transform);
        subName = ObjectUtil.Find<UILabel>("LeftArea/SubstituteInfo/SubInfo/SubName", transform);
        subSkillDetail = ObjectUtil.Find<Transform>("LeftArea/SubstituteInfo/SubInfo/SubSkillDetail", transform);
        subSkillDesc = ObjectUtil.Find<UILabel>("LeftArea/SubstituteInfo/SubInfo/SubSkillDetail/SubSkillDesc", transform);
        subEquipDetail = ObjectUtil.Find<Transform>("LeftArea/SubstituteInfo/SubInfo/SubEquipDetail", transform);
        subProperty2 = ObjectUtil.Find<Transform>("LeftArea/SubstituteInfo/SubInfo/SubEquipDetail/SubProperty2", transform);
        diffValue2 = ObjectUtil.Find<UILabel>("LeftArea/SubstituteInfo/SubInfo/SubEquipDetail/SubProperty2/DiffValue2", transform);
        subPropertyTitle2 = ObjectUtil.Find<UILabel>("LeftArea/SubstituteInfo/SubInfo/SubEquipDetail/SubProperty2/SubPropertyTitle2", transform);
        subPropertyValue2 = ObjectUtil.Find<UILabel>("LeftArea/SubstituteInfo/SubInfo/SubEquipDetail/SubProperty2/SubPropertyValue2", transform);
        subProperty3 = ObjectUtil.Find<Transform>("LeftArea/SubstituteInfo/SubInfo/SubEquipDetail/SubProperty3", transform);
        diffValue3 = ObjectUtil.Find<UILabel>("LeftArea/SubstituteInfo/SubInfo/SubEquipDetail/SubProperty3/DiffValue3", transform);
        subPropertyTitle3 = ObjectUtil.Find<UILabel>("LeftArea/SubstituteInfo/SubInfo/SubEquipDetail/SubProperty3/SubPropertyTitle3", transform);
        subPropertyValue3 = ObjectUtil.Find<UILabel>("LeftArea/SubstituteInfo/SubInfo/SubEquipDetail/SubProperty3/SubPropertyValue3", transform);
        subProperty1 = ObjectUtil.Find<Transform>("LeftArea/SubstituteInfo/SubInfo/SubEquipDetail/SubProperty1", transform);
        diffValue1 = ObjectUtil.Find<UILabel>("LeftArea/SubstituteInfo/SubInfo/SubEquipDetail/SubProperty1/DiffValue1", transform);
        subPropertyTitle1 = ObjectUtil.Find<UILabel>("LeftArea/SubstituteInfo/SubInfo/SubEquipDetail/SubProperty1/SubPropertyTitle1", transform);
        subPropertyValue1 = ObjectUtil.Find<UILabel>("LeftArea/SubstituteInfo/SubInfo/SubEquipDetail/SubProperty1/SubPropertyValue1", transform);
        actionTips = ObjectUtil.Find<UILabel>("LeftArea/SubstituteInfo/ActionTips", transform);
        // Unlike the buttons, elementList is used without a null check, so the layout must contain
        // RightArea/ElementList or the next line throws.
        elementList = ObjectUtil.Find<UILoopDraggablePanel>("RightArea/ElementList", transform);
        elementList.PrefabPath = "Cell/ReplaceUI_ElementList_Cell";
        // Handlers are added with += so any already attached to the list stay in place; the list
        // raises these events for its cells.
        elementList.onContentUpdate += OnContentUpdate;
        elementList.onContentSelected += OnContentSelected;
        emptyTips = ObjectUtil.Find<Transform>("RightArea/EmptyTips", transform);
        noSourceLabel = ObjectUtil.Find<UILabel>("RightArea/EmptyTips/NoSourceLabel", transform);
        // this.tips names the label field, which the string parameter tips shadows; the base call
        // below still receives the original string, not this label.
        this.tips = ObjectUtil.Find<UILabel>("RightArea/Tips/Tips", transform);
        // Called last, so every field above is already assigned when the base initialisation runs.
        base.Initialite(buttonType, tips);
    }

    /// <summary>
    /// Static, so the cache is shared by every instance of this screen rather than belonging to
    /// one.
    /// </summary>
    protected static class PanelElementList {
        /// <summary>
        /// Keyed by the cell's GameObject; it holds one entry per distinct cell passed to Get, and
        /// nothing in this class removes entries.
        /// </summary>
        private static Dictionary<GameObject, Cell> CellDict = new Dictionary<GameObject, Cell>();
        /// <summary>
        /// Builds references on first sight and reuses them afterwards. For example, the first call
        /// for a cell runs the eight finds below, and every later call for that same object returns
        /// the stored struct at once.
        /// </summary>
        public static Cell Get(GameObject cell) {
            if(CellDict.ContainsKey(cell))
                return CellDict[cell];
            var transform = cell.transform;
            var cellStruct = new PanelElementList.Cell();
            cellStruct.Frame = ObjectUtil.Find<UISprite>("ItemInfo/Frame", transform);
            cellStruct.CollectionTag = ObjectUtil.Find<UISprite>("ItemInfo/CollectionInfo/CollectionTag", transform);
            cellStruct.CollectionTip = ObjectUtil.Find<UILabel>("ItemInfo/CollectionInfo/CollectionTip", transform);
            cellStruct.Relation = ObjectUtil.Find<UISprite>("ItemInfo/Relation", transform);
            cellStruct.NumCount = ObjectUtil.Find<UILabel>("ItemInfo/NumCount", transform);
            cellStruct.StrengthenLevel = ObjectUtil.Find<UILabel>("ItemInfo/StrengthenLevel", transform);
            cellStruct.Star = ObjectUtil.Find<Transform>("ItemInfo/Star", transform);
            cellStruct.StarCount = ObjectUtil.Find<UILabel>("ItemInfo/Star/StarCount", transform);
            // Stored before returning so the next Get for this object hits the cache instead of
            // searching the hierarchy again.
            CellDict[cell] = cellStruct;
            return cellStruct;
        }
        /// <summary>
        /// A struct, so callers receive a copy; assigning a field on the returned value does not
        /// change the entry kept in CellDict.
        /// </summary>
        public struct Cell {
            public UISprite Frame;
            //碎片
            public UISprite CollectionTag;
            public UILabel CollectionTip;
            //羁绊
            public UISprite Relation;
            //数量
            public UILabel NumCount;
            public UILabel StrengthenLevel;
            //星数
            public Transform Star;
            public UILabel StarCount;
        }
    }
}
