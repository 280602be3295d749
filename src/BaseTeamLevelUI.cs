/*
 * Resolves the team level panel's widgets from the hierarchy already under this object. The top
 * area holds the level display and progress bar, the mid area has five property rows comparing
 * current and next values, and the bottom awards area has five spirit slots plus a consume-all
 * button. Unlike the screen classes deriving from UIBase, this class loads no prefab and calls no
 * base Initialite, so the children must exist before this runs. Each spirit slot repeats the same
 * item sub-tree, and only the consume-all button is hooked to ButtonClickHandler.
 */
using UnityEngine;

/// <summary>
/// Fields are grouped by area. The fields without a suffix belong to the first spirit slot and the
/// numbered ones to the others, though the number does not always equal the Spirit child index, as
/// noted where they are bound.
/// </summary>
public class BaseTeamLevelUI : UITemplate
{

    /// <summary>
    /// awardLevelTips and maxLevelTips sit side by side under Awards; this class only binds them
    /// and sets neither.
    /// </summary>
    public UILabel awardLevelTips;
    public UISprite maxLevelTips;
    /// <summary>
    /// Group holding the Spirit0 to Spirit4 children whose inner widgets are bound individually
    /// below.
    /// </summary>
    public UIGroup spirits;
    public UISprite frame;
    public UISprite collectionTag;
    public UILabel collectionTip;
    public UISprite relation;
    public UILabel numCount;
    public UILabel strengthenLevel;
    /// <summary>
    /// star is a container Transform whose child StarCount label is bound separately as starCount;
    /// the same pair exists for every slot.
    /// </summary>
    public Transform star;
    public UILabel starCount;
    public UILabel spiritName;
    /// <summary>
    /// Fields suffixed 1 to 4 mirror the slot-0 set one for one; see the binding below for which
    /// Spirit child each set reads.
    /// </summary>
    public UISprite frame1;
    public UISprite collectionTag1;
    public UILabel collectionTip1;
    public UISprite relation1;
    public UILabel numCount1;
    public UILabel strengthenLevel1;
    public Transform star1;
    public UILabel starCount1;
    public UILabel spiritName1;
    public UISprite frame2;
    public UISprite collectionTag2;
    public UILabel collectionTip2;
    public UISprite relation2;
    public UILabel numCount2;
    public UILabel strengthenLevel2;
    public Transform star2;
    public UILabel starCount2;
    public UILabel spiritName3;
    public UISprite frame3;
    public UISprite collectionTag3;
    public UILabel collectionTip3;
    public UISprite relation3;
    public UILabel numCount3;
    public UILabel strengthenLevel3;
    public Transform star3;
    public UILabel starCount3;
    public UILabel spiritName4;
    public UISprite frame4;
    public UISprite collectionTag4;
    public UILabel collectionTip4;
    public UISprite relation4;
    public UILabel numCount4;
    public UILabel strengthenLevel4;
    public Transform star4;
    public UILabel starCount4;
    public UILabel spiritName2;
    /// <summary>
    /// The consume-all button is the only clickable element bound here.
    /// </summary>
    public UIZoomButton btnConsumeAll;
    public UIEventListener btnConsumeAllListener;
    public UILabel titleCur;
    public UILabel propertyTitle1;
    public UILabel propertyEnhanceNow1;
    public UILabel propertyEnhanceNext1;
    public UISprite tag1;
    public UILabel propertyTitle2;
    public UILabel propertyEnhanceNow2;
    public UILabel propertyEnhanceNext2;
    public UISprite tag2;
    public UILabel propertyTitle3;
    public UILabel propertyEnhanceNow3;
    public UILabel propertyEnhanceNext3;
    public UISprite tag3;
    public UILabel propertyTitle4;
    public UILabel propertyEnhanceNow4;
    public UILabel propertyEnhanceNext4;
    public UISprite tag4;
    public UILabel propertyTitle5;
    public UILabel propertyEnhanceNow5;
    public UILabel propertyEnhanceNext5;
    public UISprite tag5;
    public UILabel titleNext;
    /// <summary>
    /// level is a TeamlevelRender component found at LevelInfo/TopArea/Level, not a plain label.
    /// </summary>
    public TeamlevelRender level;
    /// <summary>
    /// progressBar and labelProgressNum form the top-area progress readout, the label being a child
    /// of the slider object.
    /// </summary>
    public UISlider progressBar;
    public UILabel labelProgressNum;

    /// <summary>
    /// Overrides the parameterless UITemplate hook; it only assigns fields and hooks the one
    /// button.
    /// </summary>
    protected override void Initialite()
    {

        // Caching transform avoids reading the component property for each lookup below; every
        // path is relative to this object.
        Transform thisTransform = transform;
        // Awards area: the two tips and the spirit group, then per slot the frame, collection tag
        // and tip, relation sprite, count, strengthen level, star container, star count and name.
        awardLevelTips = ObjectUtil.Find<UILabel>("LevelInfo/BottomArea/Awards/AwardLevelTips", thisTransform);
        maxLevelTips = ObjectUtil.Find<UISprite>("LevelInfo/BottomArea/Awards/MaxLevelTips", thisTransform);
        spirits = ObjectUtil.Find<UIGroup>("LevelInfo/BottomArea/Awards/Spirits", thisTransform);
        // Slot Spirit0: its item widgets live under SpiritInfo/ItemInfo, while the name label sits
        // directly under the slot as SpiritName.
        frame = ObjectUtil.Find<UISprite>("LevelInfo/BottomArea/Awards/Spirits/Spirit0/SpiritInfo/ItemInfo/Frame", thisTransform);
        collectionTag = ObjectUtil.Find<UISprite>("LevelInfo/BottomArea/Awards/Spirits/Spirit0/SpiritInfo/ItemInfo/CollectionInfo/CollectionTag", thisTransform);
        collectionTip = ObjectUtil.Find<UILabel>("LevelInfo/BottomArea/Awards/Spirits/Spirit0/SpiritInfo/ItemInfo/CollectionInfo/CollectionTip", thisTransform);
        relation = ObjectUtil.Find<UISprite>("LevelInfo/BottomArea/Awards/Spirits/Spirit0/SpiritInfo/ItemInfo/Relation", thisTransform);
        numCount = ObjectUtil.Find<UILabel>("LevelInfo/BottomArea/Awards/Spirits/Spirit0/SpiritInfo/ItemInfo/NumCount", thisTransform);
        strengthenLevel = ObjectUtil.Find<UILabel>("LevelInfo/BottomArea/Awards/Spirits/Spirit0/SpiritInfo/ItemInfo/StrengthenLevel", thisTransform);
        star = ObjectUtil.Find<Transform>("LevelInfo/BottomArea/Awards/Spirits/Spirit0/SpiritInfo/ItemInfo/Star", thisTransform);
        starCount = ObjectUtil.Find<UILabel>("LevelInfo/BottomArea/Awards/Spirits/Spirit0/SpiritInfo/ItemInfo/Star/StarCount", thisTransform);
        // Only slot 0's name child lacks a number; the others are SpiritName1 to SpiritName4,
        // matching their slot child.
        spiritName = ObjectUtil.Find<UILabel>("LevelInfo/BottomArea/Awards/Spirits/Spirit0/SpiritName", thisTransform);
        // Spirit1 fills the fields suffixed 1.
        frame1 = ObjectUtil.Find<UISprite>("LevelInfo/BottomArea/Awards/Spirits/Spirit1/SpiritInfo/ItemInfo/Frame", thisTransform);
        collectionTag1 = ObjectUtil.Find<UISprite>("LevelInfo/BottomArea/Awards/Spirits/Spirit1/SpiritInfo/ItemInfo/CollectionInfo/CollectionTag", thisTransform);
        collectionTip1 = ObjectUtil.Find<UILabel>("LevelInfo/BottomArea/Awards/Spirits/Spirit1/SpiritInfo/ItemInfo/CollectionInfo/CollectionTip", thisTransform);
        relation1 = ObjectUtil.Find<UISprite>("LevelInfo/BottomArea/Awards/Spirits/Spirit1/SpiritInfo/ItemInfo/Relation", thisTransform);
        numCount1 = ObjectUtil.Find<UILabel>("LevelInfo/BottomArea/Awards/Spirits/Spirit1/SpiritInfo/ItemInfo/NumCount", thisTransform);
        strengthenLevel1 = ObjectUtil.Find<UILabel>("LevelInfo/BottomArea/Awards/Spirits/Spirit1/SpiritInfo/ItemInfo/StrengthenLevel", thisTransform);
        star1 = ObjectUtil.Find<Transform>("LevelInfo/BottomArea/Awards/Spirits/Spirit1/SpiritInfo/ItemInfo/Star", thisTransform);
        starCount1 = ObjectUtil.Find<UILabel>("LevelInfo/BottomArea/Awards/Spirits/Spirit1/SpiritInfo/ItemInfo/Star/StarCount", thisTransform);
        spiritName1 = ObjectUtil.Find<UILabel>("LevelInfo/BottomArea/Awards/Spirits/Spirit1/SpiritName1", thisTransform);
        // Fields suffixed 2 read from Spirit3, not Spirit2, and its name goes to spiritName3; when
        // editing a slot, follow the path rather than the suffix.
        frame2 = ObjectUtil.Find<UISprite>("LevelInfo/BottomArea/Awards/Spirits/Spirit3/SpiritInfo/ItemInfo/Frame", thisTransform);
        collectionTag2 = ObjectUtil.Find<UISprite>("LevelInfo/BottomArea/Awards/Spirits/Spirit3/SpiritInfo/ItemInfo/CollectionInfo/CollectionTag", thisTransform);
        collectionTip2 = ObjectUtil.Find<UILabel>("LevelInfo/BottomArea/Awards/Spirits/Spirit3/SpiritInfo/ItemInfo/CollectionInfo/CollectionTip", thisTransform);
        relation2 = ObjectUtil.Find<UISprite>("LevelInfo/BottomArea/Awards/Spirits/Spirit3/SpiritInfo/ItemInfo/Relation", thisTransform);
        numCount2 = ObjectUtil.Find<UILabel>("LevelInfo/BottomArea/Awards/Spirits/Spirit3/SpiritInfo/ItemInfo/NumCount", thisTransform);
        strengthenLevel2 = ObjectUtil.Find<UILabel>("LevelInfo/BottomArea/Awards/Spirits/Spirit3/SpiritInfo/ItemInfo/StrengthenLevel", thisTransform);
        star2 = ObjectUtil.Find<Transform>("LevelInfo/BottomArea/Awards/Spirits/Spirit3/SpiritInfo/ItemInfo/Star", thisTransform);
        starCount2 = ObjectUtil.Find<UILabel>("LevelInfo/BottomArea/Awards/Spirits/Spirit3/SpiritInfo/ItemInfo/Star/StarCount", thisTransform);
        spiritName3 = ObjectUtil.Find<UILabel>("LevelInfo/BottomArea/Awards/Spirits/Spirit3/SpiritName3", thisTransform);
        // Fields suffixed 3 read from Spirit4, with the name in spiritName4.
        frame3 = ObjectUtil.Find<UISprite>("LevelInfo/BottomArea/Awards/Spirits/Spirit4/SpiritInfo/ItemInfo/Frame", thisTransform);
        collectionTag3 = ObjectUtil.Find<UISprite>("LevelInfo/BottomArea/Awards/Spirits/Spirit4/SpiritInfo/ItemInfo/CollectionInfo/CollectionTag", thisTransform);
        collectionTip3 = ObjectUtil.Find<UILabel>("LevelInfo/BottomArea/Awards/Spirits/Spirit4/SpiritInfo/ItemInfo/CollectionInfo/CollectionTip", thisTransform);
        relation3 = ObjectUtil.Find<UISprite>("LevelInfo/BottomArea/Awards/Spirits/Spirit4/SpiritInfo/ItemInfo/Relation", thisTransform);
        numCount3 = ObjectUtil.Find<UILabel>("LevelInfo/BottomArea/Awards/Spirits/Spirit4/SpiritInfo/ItemInfo/NumCount", thisTransform);
        strengthenLevel3 = ObjectUtil.Find<UILabel>("LevelInfo/BottomArea/Awards/Spirits/Spirit4/SpiritInfo/ItemInfo/StrengthenLevel", thisTransform);
        star3 = ObjectUtil.Find<Transform>("LevelInfo/BottomArea/Awards/Spirits/Spirit4/SpiritInfo/ItemInfo/Star", thisTransform);
        starCount3 = ObjectUtil.Find<UILabel>("LevelInfo/BottomArea/Awards/Spirits/Spirit4/SpiritInfo/ItemInfo/Star/StarCount", thisTransform);
        spiritName4 = ObjectUtil.Find<UILabel>("LevelInfo/BottomArea/Awards/Spirits/Spirit4/SpiritName4", thisTransform);
        // Fields suffixed 4 read from Spirit2, with the name in spiritName2, so Spirit2's frame is
        // frame4 and its star count is starCount4.
        frame4 = ObjectUtil.Find<UISprite>("LevelInfo/BottomArea/Awards/Spirits/Spirit2/SpiritInfo/ItemInfo/Frame", thisTransform);
        collectionTag4 = ObjectUtil.Find<UISprite>("LevelInfo/BottomArea/Awards/Spirits/Spirit2/SpiritInfo/ItemInfo/CollectionInfo/CollectionTag", thisTransform);
        collectionTip4 = ObjectUtil.Find<UILabel>("LevelInfo/BottomArea/Awards/Spirits/Spirit2/SpiritInfo/ItemInfo/CollectionInfo/CollectionTip", thisTransform);
        relation4 = ObjectUtil.Find<UISprite>("LevelInfo/BottomArea/Awards/Spirits/Spirit2/SpiritInfo/ItemInfo/Relation", thisTransform);
        numCount4 = ObjectUtil.Find<UILabel>("LevelInfo/BottomArea/Awards/Spirits/Spirit2/SpiritInfo/ItemInfo/NumCount", thisTransform);
        strengthenLevel4 = ObjectUtil.Find<UILabel>("LevelInfo/BottomArea/Awards/Spirits/Spirit2/SpiritInfo/ItemInfo/StrengthenLevel", thisTransform);
        star4 = ObjectUtil.Find<Transform>("LevelInfo/BottomArea/Awards/Spirits/Spirit2/SpiritInfo/ItemInfo/Star", thisTransform);
        starCount4 = ObjectUtil.Find<UILabel>("LevelInfo/BottomArea/Awards/Spirits/Spirit2/SpiritInfo/ItemInfo/Star/StarCount", thisTransform);
        spiritName2 = ObjectUtil.Find<UILabel>("LevelInfo/BottomArea/Awards/Spirits/Spirit2/SpiritName2", thisTransform);
        // Consume-all sits under Awards, beside the spirit group rather than inside a slot.
        btnConsumeAll = ObjectUtil.Find<UIZoomButton>("LevelInfo/BottomArea/Awards/BtnConsumeAll", thisTransform);
        // Without the button no listener is created, leaving btnConsumeAllListener null and the
        // click unhandled.
        if (btnConsumeAll != null) {
            btnConsumeAllListener = UIEventListener.Get(btnConsumeAll.gameObject);
            // onClick is assigned, not added to, so any handler set earlier on this listener is
            // replaced.
            btnConsumeAllListener.onClick = ButtonClickHandler;
        }
        // Mid area: titleCur and titleNext head the columns, and each PropertyIncreasingN row
        // contributes a title, a current value, a next value and a tag sprite, with N running 1 to
        // 5 and field suffixes matching.
        titleCur = ObjectUtil.Find<UILabel>("LevelInfo/MidArea/IncreasingRate/TitleCur", thisTransform);
        propertyTitle1 = ObjectUtil.Find<UILabel>("LevelInfo/MidArea/IncreasingRate/PropertyIncreasing1/PropertyTitle1", thisTransform);
        propertyEnhanceNow1 = ObjectUtil.Find<UILabel>("LevelInfo/MidArea/IncreasingRate/PropertyIncreasing1/PropertyEnhanceNow1", thisTransform);
        propertyEnhanceNext1 = ObjectUtil.Find<UILabel>("LevelInfo/MidArea/IncreasingRate/PropertyIncreasing1/PropertyEnhanceNext1", thisTransform);
        tag1 = ObjectUtil.Find<UISprite>("LevelInfo/MidArea/IncreasingRate/PropertyIncreasing1/Tag1", thisTransform);
        propertyTitle2 = ObjectUtil.Find<UILabel>("LevelInfo/MidArea/IncreasingRate/PropertyIncreasing2/PropertyTitle2", thisTransform);
        propertyEnhanceNow2 = ObjectUtil.Find<UILabel>("LevelInfo/MidArea/IncreasingRate/PropertyIncreasing2/PropertyEnhanceNow2", thisTransform);
        propertyEnhanceNext2 = ObjectUtil.Find<UILabel>("LevelInfo/MidArea/IncreasingRate/PropertyIncreasing2/PropertyEnhanceNext2", thisTransform);
        tag2 = ObjectUtil.Find<UISprite>("LevelInfo/MidArea/IncreasingRate/PropertyIncreasing2/Tag2", thisTransform);
        propertyTitle3 = ObjectUtil.Find<UILabel>("LevelInfo/MidArea/IncreasingRate/PropertyIncreasing3/PropertyTitle3", thisTransform);
        propertyEnhanceNow3 = ObjectUtil.Find<UILabel>("LevelInfo/MidArea/IncreasingRate/PropertyIncreasing3/PropertyEnhanceNow3", thisTransform);
        propertyEnhanceNext3 = ObjectUtil.Find<UILabel>("LevelInfo/MidArea/IncreasingRate/PropertyIncreasing3/PropertyEnhanceNext3", thisTransform);
        tag3 = ObjectUtil.Find<UISprite>("LevelInfo/MidArea/IncreasingRate/PropertyIncreasing3/Tag3", thisTransform);
        propertyTitle4 = ObjectUtil.Find<UILabel>("LevelInfo/MidArea/IncreasingRate/PropertyIncreasing4/PropertyTitle4", thisTransform);
        propertyEnhanceNow4 = ObjectUtil.Find<UILabel>("LevelInfo/MidArea/IncreasingRate/PropertyIncreasing4/PropertyEnhanceNow4", thisTransform);
        propertyEnhanceNext4 = ObjectUtil.Find<UILabel>("LevelInfo/MidArea/IncreasingRate/PropertyIncreasing4/PropertyEnhanceNext4", thisTransform);
        tag4 = ObjectUtil.Find<UISprite>("LevelInfo/MidArea/IncreasingRate/PropertyIncreasing4/Tag4", thisTransform);
        propertyTitle5 = ObjectUtil.Find<UILabel>("LevelInfo/MidArea/IncreasingRate/PropertyIncreasing5/PropertyTitle5", thisTransform);
        propertyEnhanceNow5 = ObjectUtil.Find<UILabel>("LevelInfo/MidArea/IncreasingRate/PropertyIncreasing5/PropertyEnhanceNow5", thisTransform);
        propertyEnhanceNext5 = ObjectUtil.Find<UILabel>("LevelInfo/MidArea/IncreasingRate/PropertyIncreasing5/PropertyEnhanceNext5", thisTransform);
        tag5 = ObjectUtil.Find<UISprite>("LevelInfo/MidArea/IncreasingRate/PropertyIncreasing5/Tag5", thisTransform);
        // titleNext is bound after the five rows, although it sits beside titleCur in the
        // hierarchy.
        titleNext = ObjectUtil.Find<UILabel>("LevelInfo/MidArea/IncreasingRate/TitleNext", thisTransform);
        // Top area: the level display, the slider and its number label. The slider's child name
        // contains a space, "Progress Bar", which the path must match exactly.
        level = ObjectUtil.Find<TeamlevelRender>("LevelInfo/TopArea/Level", thisTransform);
        progressBar = ObjectUtil.Find<UISlider>("LevelInfo/TopArea/Progress Bar", thisTransform);
        labelProgressNum = ObjectUtil.Find<UILabel>("LevelInfo/TopArea/Progress Bar/LabelProgressNum", thisTransform);
    }
}
