/*
 * Sets up a two-area collection screen. Initialite loads the screen prefab, using a default path
 * unless assetId is set, then binds many widgets by child path into public fields. The left area
 * holds item detail views (equip, musou, skill, element) and hero detail views (stats, lethal
 * skill, six relation labels, base info, model loader). The right area holds four tabs in a
 * UIGroup, eight count badges, the scrolling list and two tips labels. The list gets a cell prefab
 * path and handlers, and the detail button gets a click handler. Initialite ends by calling the
 * base, and the nested PanelList caches each list cell's widgets per cell GameObject.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// UI模块：图鉴
/// </summary>
public class BaseCollectionListUI : UIBase
{
    /// <summary>
    /// Left-area references, all assigned by path in Initialite. leftArea is the root, and item and
    /// hero are sibling branches under it.
    /// </summary>
    public Transform leftArea;
    public Transform item;
    public Transform equipInfo;
    public UILabel slotValue;
    public UILabel propertyTitle1;
    public UILabel propertyTitle2;
    public UILabel propertyTitle3;
    public UILabel propertyValue1;
    public UILabel propertyValue2;
    public UILabel propertyValue3;
    /// <summary>
    /// musouInfo and its term and property labels are one detail group under Item/ItemDetailInfo, a
    /// sibling of equipInfo and skillInfo.
    /// </summary>
    public Transform musouInfo;
    public UILabel musouTermValue1;
    public UILabel musouActiveTitle;
    public UILabel musouPropertyValue1;
    public UILabel musouPropertyValue2;
    public UILabel musouPropertyValue3;
    public Transform skillInfo;
    public UISprite skillJobTag;
    public UILabel skillJobValue;
    public UILabel skillDescription;
    /// <summary>
    /// itemInfo holds an ElementInfo component found on Item/ItemInfo. elementInfo is the Transform
    /// of that node's ElementInfo child, which also parents hostName.
    /// </summary>
    public ElementInfo itemInfo;
    public Transform elementInfo;
    public UILabel hostName;
    /// <summary>
    /// Hero branch layout: job tag, name, level, stars and element tag sit under HeroBaseInfo.
    /// Stats, the detail button, the lethal skill and the relations sit under HeroDetailInfo. The
    /// model loader sits under HeroPanel.
    /// </summary>
    public Transform hero;
    public Transform heroDetailInfo;
    public UILabel valueAttack;
    public UILabel valueDefense;
    public UILabel valueLife;
    public UILabel valueSkilledAttack;
    public UILabel valueSkilledDefense;
    public UIZoomButton btnDetail;
    public UIEventListener btnDetailListener;
    /// <summary>
    /// lethalSkill is a TipsHandler on the LethalSkill node. The icon sits one level deeper under
    /// LethalSkillInfo, while the name and description are direct children.
    /// </summary>
    public TipsHandler lethalSkill;
    public UITexture lethalSkillIcon;
    public UILabel lethalSkillName;
    public UILabel lethalSkillDesc;
    public Transform emptyInfo;
    public UILabel heroRelationTips;
    /// <summary>
    /// relation0 to relation5 map one to one onto Relations/Item0 to Item5. emptyInfo and
    /// heroRelationTips form a separate branch under Relations.
    /// </summary>
    public UILabel relation0;
    public UILabel relation1;
    public UILabel relation2;
    public UILabel relation3;
    public UILabel relation4;
    public UILabel relation5;
    public UISprite heroJobTag;
    public UILabel heroName;
    public UILabel heroLevel;
    public AwardStar heroStars;
    public UISprite heroElementTag;
    public UIModelLoader heroPanel;
    public UIGroup collectionTypes;
    public TabRender tab1;
    public UILabel label;
    public UILabel label1;
    public TabRender tab3;
    public UILabel label2;
    public UILabel label3;
    public TabRender tab2;
    public UILabel label4;
    public UILabel label5;
    public TabRender tab4;
    public UILabel label6;
    public UILabel label7;
    /// <summary>
    /// Count badges come in pairs: a TweenScale on RightArea/CountTabN and its CountTabValueN
    /// label, with N taking 1, 30, 40, 20, 10, 2, 4 and 3 in declaration order.
    /// </summary>
    public TweenScale countTab1;
    public UILabel countTabValue1;
    public TweenScale countTab30;
    public UILabel countTabValue30;
    public TweenScale countTab40;
    public UILabel countTabValue40;
    public TweenScale countTab20;
    public UILabel countTabValue20;
    public TweenScale countTab10;
    public UILabel countTabValue10;
    public TweenScale countTab2;
    public UILabel countTabValue2;
    public TweenScale countTab4;
    public UILabel countTabValue4;
    public TweenScale countTab3;
    public UILabel countTabValue3;
    public UILoopDraggablePanel list;
    /// <summary>
    /// foreground is the sprite inside the right area's scroll bar, not a scroll bar component.
    /// </summary>
    public UISprite foreground;
    public UILabel tips;
    public UILabel tips2;

    /// <summary>
    /// The parameter tips hides the field of the same name. Inside this method the bare name means
    /// the parameter, which is only forwarded to the base at the end.
    /// </summary>
    protected override void Initialite(HomeButtonType buttonType, string tips = null)
    {
        var prefabRoot = transform;

        // The prefab is loaded before any lookup, because every path below is searched under
        // prefabRoot. With assetId null the default prefab path is used; any other assetId is
        // passed as given.
        LoadUIPrefab(assetId == null ? "Prefabs/Gui/CollectionListUI" : assetId, prefabRoot, false);

        // Every path is slash-separated from prefabRoot and repeated in full instead of searching
        // from a found parent. Renaming or moving a node in the prefab means editing each string
        // that passes through it.
        leftArea = ObjectUtil.Find<Transform>("LeftArea", prefabRoot);
        item = ObjectUtil.Find<Transform>("LeftArea/Item", prefabRoot);
        equipInfo = ObjectUtil.Find<Transform>("LeftArea/Item/ItemDetailInfo/EquipInfo", prefabRoot);
        slotValue = ObjectUtil.Find<UILabel>("LeftArea/Item/ItemDetailInfo/EquipInfo/SlotInfo/SlotValue", prefabRoot);
        propertyTitle1 = ObjectUtil.Find<UILabel>("LeftArea/Item/ItemDetailInfo/EquipInfo/Property/PropertyTitle1", prefabRoot);
        propertyTitle2 = ObjectUtil.Find<UILabel>("LeftArea/Item/ItemDetailInfo/EquipInfo/Property/PropertyTitle2", prefabRoot);
        propertyTitle3 = ObjectUtil.Find<UILabel>("LeftArea/Item/ItemDetailInfo/EquipInfo/Property/PropertyTitle3", prefabRoot);
        propertyValue1 = ObjectUtil.Find<UILabel>("LeftArea/Item/ItemDetailInfo/EquipInfo/Property/PropertyValue1", prefabRoot);
        propertyValue2 = ObjectUtil.Find<UILabel>("LeftArea/Item/ItemDetailInfo/EquipInfo/Property/PropertyValue2", prefabRoot);
        propertyValue3 = ObjectUtil.Find<UILabel>("LeftArea/Item/ItemDetailInfo/EquipInfo/Property/PropertyValue3", prefabRoot);
        musouInfo = ObjectUtil.Find<Transform>("LeftArea/Item/ItemDetailInfo/MusouInfo", prefabRoot);
        musouTermValue1 = ObjectUtil.Find<UILabel>("LeftArea/Item/ItemDetailInfo/MusouInfo/ActiveTerm/MusouTermValue1", prefabRoot);
        musouActiveTitle = ObjectUtil.Find<UILabel>("LeftArea/Item/ItemDetailInfo/MusouInfo/ActiveTerm/MusouActiveTitle", prefabRoot);
        musouPropertyValue1 = ObjectUtil.Find<UILabel>("LeftArea/Item/ItemDetailInfo/MusouInfo/MusouProperty/MusouPropertyValue1", prefabRoot);
        musouPropertyValue2 = ObjectUtil.Find<UILabel>("LeftArea/Item/ItemDetailInfo/MusouInfo/MusouProperty/MusouPropertyValue2", prefabRoot);
        musouPropertyValue3 = ObjectUtil.Find<UILabel>("LeftArea/Item/ItemDetailInfo/MusouInfo/MusouProperty/MusouPropertyValue3", prefabRoot);
        skillInfo = ObjectUtil.Find<Transform>("LeftArea/Item/ItemDetailInfo/SkillInfo", prefabRoot);
        skillJobTag = ObjectUtil.Find<UISprite>("LeftArea/Item/ItemDetailInfo/SkillInfo/SkillJobInfo/SkillJobTag", prefabRoot);
        skillJobValue = ObjectUtil.Find<UILabel>("LeftArea/Item/ItemDetailInfo/SkillInfo/SkillJobInfo/SkillJobValue", prefabRoot);
        skillDescription = ObjectUtil.Find<UILabel>("LeftArea/Item/ItemDetailInfo/SkillInfo/Property/SkillDescription", prefabRoot);
        itemInfo = ObjectUtil.Find<ElementInfo>("LeftArea/Item/ItemInfo", prefabRoot);
        elementInfo = ObjectUtil.Find<Transform>("LeftArea/Item/ItemInfo/ElementInfo", prefabRoot);
        hostName = ObjectUtil.Find<UILabel>("LeftArea/Item/ItemInfo/ElementInfo/HostInfo/HostName", prefabRoot);
        hero = ObjectUtil.Find<Transform>("LeftArea/Hero", prefabRoot);
        heroDetailInfo = ObjectUtil.Find<Transform>("LeftArea/Hero/HeroDetailInfo", prefabRoot);
        valueAttack = ObjectUtil.Find<UILabel>("LeftArea/Hero/HeroDetailInfo/BaseProperty/Attack/ValueAttack", prefabRoot);
        valueDefense = ObjectUtil.Find<UILabel>("LeftArea/Hero/HeroDetailInfo/BaseProperty/Defense/ValueDefense", prefabRoot);
        valueLife = ObjectUtil.Find<UILabel>("LeftArea/Hero/HeroDetailInfo/BaseProperty/Life/ValueLife", prefabRoot);
        valueSkilledAttack = ObjectUtil.Find<UILabel>("LeftArea/Hero/HeroDetailInfo/BaseProperty/SkilledAttack/ValueSkilledAttack", prefabRoot);
        valueSkilledDefense = ObjectUtil.Find<UILabel>("LeftArea/Hero/HeroDetailInfo/BaseProperty/SkilledDefense/ValueSkilledDefense", prefabRoot);
        btnDetail = ObjectUtil.Find<UIZoomButton>("LeftArea/Hero/HeroDetailInfo/BtnDetail", prefabRoot);
        // Same optional-button pattern as the check-in help button: no listener when BtnDetail is
        // absent, and onClick is replaced rather than added to.
        if (btnDetail != null)
        {
            btnDetailListener = UIEventListener.Get(btnDetail.gameObject);
            btnDetailListener.onClick = ButtonClickHandler;
        }
        lethalSkill = ObjectUtil.Find<TipsHandler>("LeftArea/Hero/HeroDetailInfo/LethalSkill", prefabRoot);
        lethalSkillIcon = ObjectUtil.Find<UITexture>("LeftArea/Hero/HeroDetailInfo/LethalSkill/LethalSkillInfo/LethalSkillIcon", prefabRoot);
        lethalSkillName = ObjectUtil.Find<UILabel>("LeftArea/Hero/HeroDetailInfo/LethalSkill/LethalSkillName", prefabRoot);
        lethalSkillDesc = ObjectUtil.Find<UILabel>("LeftArea/Hero/HeroDetailInfo/LethalSkill/LethalSkillDesc", prefabRoot);
        emptyInfo = ObjectUtil.Find<Transform>("LeftArea/Hero/HeroDetailInfo/Relations/EmptyInfo", prefabRoot);
        heroRelationTips = ObjectUtil.Find<UILabel>("LeftArea/Hero/HeroDetailInfo/Relations/EmptyInfo/HeroRelationTips", prefabRoot);
        relation0 = ObjectUtil.Find<UILabel>("LeftArea/Hero/HeroDetailInfo/Relations/Item0/Relation0", prefabRoot);
        relation1 = ObjectUtil.Find<UILabel>("LeftArea/Hero/HeroDetailInfo/Relations/Item1/Relation1", prefabRoot);
        relation2 = ObjectUtil.Find<UILabel>("LeftArea/Hero/HeroDetailInfo/Relations/Item2/Relation2", prefabRoot);
        relation3 = ObjectUtil.Find<UILabel>("LeftArea/Hero/HeroDetailInfo/Relations/Item3/Relation3", prefabRoot);
        relation4 = ObjectUtil.Find<UILabel>("LeftArea/Hero/HeroDetailInfo/Relations/Item4/Relation4", prefabRoot);
        relation5 = ObjectUtil.Find<UILabel>("LeftArea/Hero/HeroDetailInfo/Relations/Item5/Relation5", prefabRoot);
        heroJobTag = ObjectUtil.Find<UISprite>("LeftArea/Hero/HeroBaseInfo/HeroJobTag", prefabRoot);
        heroName = ObjectUtil.Find<UILabel>("LeftArea/Hero/HeroBaseInfo/HeroName", prefabRoot);
        heroLevel = ObjectUtil.Find<UILabel>("LeftArea/Hero/HeroBaseInfo/HeroLevel", prefabRoot);
        heroStars = ObjectUtil.Find<AwardStar>("LeftArea/Hero/HeroBaseInfo/HeroStars", prefabRoot);
        heroElementTag = ObjectUtil.Find<UISprite>("LeftArea/Hero/HeroBaseInfo/HeroElementTag", prefabRoot);
        heroPanel = ObjectUtil.Find<UIModelLoader>("LeftArea/Hero/HeroPanel", prefabRoot);
        collectionTypes = ObjectUtil.Find<UIGroup>("RightArea/CollectionTypes", prefabRoot);
        tab1 = ObjectUtil.Find<TabRender>("RightArea/CollectionTypes/Tab1", prefabRoot);
        // Each tab has two labels, one under SpriteSelectBkg and one under SpriteBkg. The label
        // numbers do not follow the tab numbers: Tab1 uses label and label1, Tab3 label2 and
        // label3, Tab2 label4 and label5, and Tab4 label6 and label7.
        label = ObjectUtil.Find<UILabel>("RightArea/CollectionTypes/Tab1/SpriteSelectBkg/Label", prefabRoot);
        label1 = ObjectUtil.Find<UILabel>("RightArea/CollectionTypes/Tab1/SpriteBkg/Label", prefabRoot);
        tab3 = ObjectUtil.Find<TabRender>("RightArea/CollectionTypes/Tab3", prefabRoot);
        label2 = ObjectUtil.Find<UILabel>("RightArea/CollectionTypes/Tab3/SpriteSelectBkg/Label", prefabRoot);
        label3 = ObjectUtil.Find<UILabel>("RightArea/CollectionTypes/Tab3/SpriteBkg/Label", prefabRoot);
        tab2 = ObjectUtil.Find<TabRender>("RightArea/CollectionTypes/Tab2", prefabRoot);
        label4 = ObjectUtil.Find<UILabel>("RightArea/CollectionTypes/Tab2/SpriteSelectBkg/Label", prefabRoot);
        label5 = ObjectUtil.Find<UILabel>("RightArea/CollectionTypes/Tab2/SpriteBkg/Label", prefabRoot);
        tab4 = ObjectUtil.Find<TabRender>("RightArea/CollectionTypes/Tab4", prefabRoot);
        label6 = ObjectUtil.Find<UILabel>("RightArea/CollectionTypes/Tab4/SpriteSelectBkg/Label", prefabRoot);
        label7 = ObjectUtil.Find<UILabel>("RightArea/CollectionTypes/Tab4/SpriteBkg/Label", prefabRoot);
        // Each value label is searched under its own CountTab node, so moving a badge in the
        // prefab means moving its value label with it.
        countTab1 = ObjectUtil.Find<TweenScale>("RightArea/CountTab1", prefabRoot);
        countTabValue1 = ObjectUtil.Find<UILabel>("RightArea/CountTab1/CountTabValue1", prefabRoot);
        countTab30 = ObjectUtil.Find<TweenScale>("RightArea/CountTab30", prefabRoot);
        countTabValue30 = ObjectUtil.Find<UILabel>("RightArea/CountTab30/CountTabValue30", prefabRoot);
        countTab40 = ObjectUtil.Find<TweenScale>("RightArea/CountTab40", prefabRoot);
        countTabValue40 = ObjectUtil.Find<UILabel>("RightArea/CountTab40/CountTabValue40", prefabRoot);
        countTab20 = ObjectUtil.Find<TweenScale>("RightArea/CountTab20", prefabRoot);
        countTabValue20 = ObjectUtil.Find<UILabel>("RightArea/CountTab20/CountTabValue20", prefabRoot);
        countTab10 = ObjectUtil.Find<TweenScale>("RightArea/CountTab10", prefabRoot);
        countTabValue10 = ObjectUtil.Find<UILabel>("RightArea/CountTab10/CountTabValue10", prefabRoot);
        countTab2 = ObjectUtil.Find<TweenScale>("RightArea/CountTab2", prefabRoot);
        countTabValue2 = ObjectUtil.Find<UILabel>("RightArea/CountTab2/CountTabValue2", prefabRoot);
        countTab4 = ObjectUtil.Find<TweenScale>("RightArea/CountTab4", prefabRoot);
        countTabValue4 = ObjectUtil.Find<UILabel>("RightArea/CountTab4/CountTabValue4", prefabRoot);
        countTab3 = ObjectUtil.Find<TweenScale>("RightArea/CountTab3", prefabRoot);
        countTabValue3 = ObjectUtil.Find<UILabel>("RightArea/CountTab3/CountTabValue3", prefabRoot);
        list = ObjectUtil.Find<UILoopDraggablePanel>("RightArea/List", prefabRoot);

        // Handlers are attached with +=, so a repeated Initialite would attach them a second time.
        list.PrefabPath = "Cell/CollectionListUI_List_Cell";
        list.onContentUpdate += OnContentUpdate;
        list.onContentSelected += OnContentSelected;

        foreground = ObjectUtil.Find<UISprite>("RightArea/Scroll Bar/Foreground", prefabRoot);
        // this. is required here: without it the parameter would be assigned to itself and the
        // tips field would stay unset.
        this.tips = ObjectUtil.Find<UILabel>("RightArea/Tips", prefabRoot);
        tips2 = ObjectUtil.Find<UILabel>("RightArea/Tips2", prefabRoot);

        // Called last, so the base step runs with every field above already assigned. It receives
        // the parameter tips, not the label just stored in this.tips.
        base.Initialite(buttonType, tips);
    }

    protected static class PanelList
    {
        /// <summary>
        /// A separate static cache from PanelItemList's, shared by every instance of this screen
        /// and keyed by cell GameObject.
        /// </summary>
        static Dictionary<GameObject, Cell> CellDict = new Dictionary<GameObject, Cell>();

        /// <summary>
        /// A first call for a cell runs nineteen child searches and stores them; later calls for
        /// the same object run none.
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

                // Stars is read from CollectionCell directly; every other field lives under one of
                // the six item nodes.
                result.Stars = ObjectUtil.Find<AwardStar>("CollectionCell/Stars", cellTransform);
                // Field suffixes do not match item node numbers: the unsuffixed trio reads item1,
                // suffix 1 reads item0, 2 reads item3, 3 reads item4, 4 reads item5 and 5 reads
                // item2. For example, the widgets of node item3 are Frame2, CollectionTag2 and
                // CollectionTip2.
                result.Frame = ObjectUtil.Find<UISprite>("CollectionCell/item1/CollectionItemInfo/Frame", cellTransform);
                result.CollectionTag = ObjectUtil.Find<UISprite>("CollectionCell/item1/CollectionItemInfo/CollectionInfo/CollectionTag", cellTransform);
                result.CollectionTip = ObjectUtil.Find<UILabel>("CollectionCell/item1/CollectionItemInfo/CollectionInfo/CollectionTip", cellTransform);
                result.Frame1 = ObjectUtil.Find<UISprite>("CollectionCell/item0/CollectionItemInfo/Frame", cellTransform);
                result.CollectionTag1 = ObjectUtil.Find<UISprite>("CollectionCell/item0/CollectionItemInfo/CollectionInfo/CollectionTag", cellTransform);
                result.CollectionTip1 = ObjectUtil.Find<UILabel>("CollectionCell/item0/CollectionItemInfo/CollectionInfo/CollectionTip", cellTransform);
                result.Frame2 = ObjectUtil.Find<UISprite>("CollectionCell/item3/CollectionItemInfo/Frame", cellTransform);
                result.CollectionTag2 = ObjectUtil.Find<UISprite>("CollectionCell/item3/CollectionItemInfo/CollectionInfo/CollectionTag", cellTransform);
                result.CollectionTip2 = ObjectUtil.Find<UILabel>("CollectionCell/item3/CollectionItemInfo/CollectionInfo/CollectionTip", cellTransform);
                result.Frame3 = ObjectUtil.Find<UISprite>("CollectionCell/item4/CollectionItemInfo/Frame", cellTransform);
                result.CollectionTag3 = ObjectUtil.Find<UISprite>("CollectionCell/item4/CollectionItemInfo/CollectionInfo/CollectionTag", cellTransform);
                result.CollectionTip3 = ObjectUtil.Find<UILabel>("CollectionCell/item4/CollectionItemInfo/CollectionInfo/CollectionTip", cellTransform);
                result.Frame4 = ObjectUtil.Find<UISprite>("CollectionCell/item5/CollectionItemInfo/Frame", cellTransform);
                result.CollectionTag4 = ObjectUtil.Find<UISprite>("CollectionCell/item5/CollectionItemInfo/CollectionInfo/CollectionTag", cellTransform);
                result.CollectionTip4 = ObjectUtil.Find<UILabel>("CollectionCell/item5/CollectionItemInfo/CollectionInfo/CollectionTip", cellTransform);
                result.Frame5 = ObjectUtil.Find<UISprite>("CollectionCell/item2/CollectionItemInfo/Frame", cellTransform);
                result.CollectionTag5 = ObjectUtil.Find<UISprite>("CollectionCell/item2/CollectionItemInfo/CollectionInfo/CollectionTag", cellTransform);
                result.CollectionTip5 = ObjectUtil.Find<UILabel>("CollectionCell/item2/CollectionItemInfo/CollectionInfo/CollectionTip", cellTransform);

                // The entry is stored only after all nineteen lookups, so it holds whatever was
                // found on this first call; later changes to the cell's hierarchy are not picked
                // up.
                CellDict[cell] = result;
                return result;
            }
        }

        /// <summary>
        /// Value type like PanelItemList.Cell, so Get returns a copy of the cached entry, and
        /// writing to it does not update the cache.
        /// </summary>
        public struct Cell
        {
            public AwardStar Stars;
            public UISprite Frame;
            public UISprite CollectionTag;
            public UILabel CollectionTip;
            public UISprite Frame1;
            public UISprite CollectionTag1;
            public UILabel CollectionTip1;
            public UISprite Frame2;
            public UISprite CollectionTag2;
            public UILabel CollectionTip2;
            public UISprite Frame3;
            public UISprite CollectionTag3;
            public UILabel CollectionTip3;
            public UISprite Frame4;
            public UISprite CollectionTag4;
            public UILabel CollectionTip4;
            public UISprite Frame5;
            public UISprite CollectionTag5;
            public UILabel CollectionTip5;
        }
    }
}
