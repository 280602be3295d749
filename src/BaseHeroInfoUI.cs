/*
 * Binds the hero screen's widgets to public fields by path, for the screen's own logic to fill.
 * Initialite first loads the prefab under this object's transform, then finds each node by a path
 * relative to that transform, so the fields depend only on the prefab's node names and nesting.
 * The ten buttons also get their UIEventListener and the shared ButtonClickHandler, and the detail
 * scroll view is linked to its bar. UIBase's Initialite runs last, once all of this is in place.
 * Nothing here reads hero data; it only wires up the view.
 */
using UnityEngine;

/// <summary>
/// Binds the hero detail screen (HeroInfoUI): on the left the hero card (photo, name, stars, fight
/// power, the five equipment slots, the model) or, in detail mode, the scrollable bond and team
/// level details; on the right the level, strengthen level, job, element, properties, the lethal
/// and the eight passive skill slots, the bonds and the action buttons; the arrows step to the
/// previous and next hero.
/// </summary>
public class BaseHeroInfoUI : UIBase
{
    /// <summary>
    /// Each button is paired with the UIEventListener that carries its click delegate. The listener
    /// field is set only inside Initialite's null check, so when the prefab lacks a button, both
    /// that button field and its listener field are null.
    /// </summary>
    public UIZoomButton btnFight;
    public UIEventListener btnFightListener;
    public UIZoomButton btnRest;
    public UIEventListener btnRestListener;
    public UIZoomButton btnEnforce;
    public UIEventListener btnEnforceListener;
    public UIZoomButton btnRaiseStar;
    public UIEventListener btnRaiseStarListener;
    public UIZoomButton btnTakeOff;
    public UIEventListener btnTakeOffListener;
    public UIZoomButton btnPutOn;
    public UIEventListener btnPutOnListener;
    public UIZoomButton btnSwitch0;
    public UIEventListener btnSwitch0Listener;
    public UIZoomButton btnSwitch1;
    public UIEventListener btnSwitch1Listener;
    public UIZoomButton btnLeft;
    public UIEventListener btnLeftListener;
    public UIZoomButton btnRight;
    public UIEventListener btnRightListener;
    public Transform photoInfo;
    public UITexture backGround2;
    /// <summary>
    /// This UILabel field hides the name member that every Component inherits, so on a
    /// BaseHeroInfoUI reference name is the label, not the object's name; read the GameObject's own
    /// name through gameObject.name.
    /// </summary>
    public UILabel name;
    /// <summary>
    /// Setting count on an AwardStar activates its first count children and deactivates the rest.
    /// With five star children, a count of 3 shows three, a count of 0 or less shows none, and
    /// anything above five shows all five.
    /// </summary>
    public AwardStar star;
    public UISprite fightTag;
    public UISprite fightTag2;
    public UITextCounter fightPowerValue;
    /// <summary>
    /// equipInfo is found as a UIGroup, while the five slots are each found by their own full path
    /// rather than through it, so each slot node must stay directly under Forward/EquipInfo with
    /// exactly these names.
    /// </summary>
    public UIGroup equipInfo;
    public ItemRender weapon;
    public ItemRender ring;
    public ItemRender head;
    public ItemRender cloth;
    public ItemRender belt;
    public Transform levelTag;
    public UILabel levelInfo;
    public UIModelLoader heroPanel;
    /// <summary>
    /// Detail mode: HeroSpecInfo holds Contents, which has the bond rows RelationDetail/Relation1
    /// to Relation6 (a title and a value label each) and the TeamLevel block. The Scroll Bar node
    /// is a sibling of Contents, not a child of it.
    /// </summary>
    public Transform heroSpecInfo;
    /// <summary>
    /// Initialite ends by calling GetComponent&lt;UIScrollView&gt;() on contents and setting
    /// verticalScrollBar on the result with no null check. The prefab must therefore carry a
    /// Contents node with a UIScrollView, or Initialite throws before base.Initialite runs.
    /// </summary>
    public Transform contents;
    public UIScrollBar scrollBar;
    public Transform emptyInfo1;
    public Transform relationDetail;
    public UILabel relationTitle1;
    public UILabel relationValue1;
    public UILabel relationTitle2;
    public UILabel relationValue2;
    public UILabel relationTitle3;
    public UILabel relationValue3;
    public UILabel relationTitle4;
    public UILabel relationValue4;
    public UILabel relationTitle5;
    public UILabel relationValue5;
    public UILabel relationTitle6;
    public UILabel relationValue6;
    /// <summary>
    /// This is the only extra value label: it belongs to the first bond row, under Relation1 beside
    /// RelationValue1, and the other five rows have no counterpart.
    /// </summary>
    public UILabel relationValue1Extra;
    /// <summary>
    /// Five team level labels under Contents/TeamLevel; unlike the bond rows, they have no title
    /// labels.
    /// </summary>
    public UILabel teamLevelValue1;
    public UILabel teamLevelValue2;
    public UILabel teamLevelValue3;
    public UILabel teamLevelValue4;
    public UILabel teamLevelValue5;
    /// <summary>
    /// Level block under RightArea/HeroDetailInfo/Level: the level field is the LevelValue node,
    /// and labelProgressNum is a child of the ProgressBar slider node, so it moves with the bar's
    /// transform.
    /// </summary>
    public UILabel level;
    public UILabel maxLevelInfo;
    public UISlider progressBar;
    public UILabel labelProgressNum;
    public UILabel strengthenValue;
    /// <summary>
    /// The job icon, the job text and the element sprite all sit under the one Job node.
    /// </summary>
    public UISprite jobTag;
    public UILabel jobValue;
    public UISprite element;
    /// <summary>
    /// Five stat labels, each under its own node in Property; the field holds only the value label,
    /// not its parent node.
    /// </summary>
    public UILabel valueLife;
    public UILabel valueAttack;
    public UILabel valueSkilledAttack;
    public UILabel valueDefense;
    public UILabel valueSkilledDefense;
    /// <summary>
    /// lethalSkill is the TipsHandler on the LethalSkill node itself, and its icon, name and
    /// description are children of that node.
    /// </summary>
    public TipsHandler lethalSkill;
    public UITexture lethalSkillIcon;
    public UILabel lethalSkillName;
    public UILabel lethalSkillDesc;
    /// <summary>
    /// The passive group and its eight slots, SkillInfo1 to SkillInfo8, each found by a full path
    /// under PassiveSkill, like the equipment slots.
    /// </summary>
    public UIGroup passiveSkill;
    public ItemRender skillInfo1;
    public ItemRender skillInfo2;
    public ItemRender skillInfo3;
    public ItemRender skillInfo4;
    public ItemRender skillInfo5;
    public ItemRender skillInfo6;
    public ItemRender skillInfo7;
    public ItemRender skillInfo8;
    /// <summary>
    /// relations is the Relations button. EmptyInfo and the labels Relation0 to Relation5 are its
    /// children, numbered from 0, whereas the detail rows on the left run from 1 to 6.
    /// </summary>
    public UIZoomButton relations;
    public Transform emptyInfo;
    public UILabel relation0;
    public UILabel relation1;
    public UILabel relation2;
    public UILabel relation3;
    public UILabel relation4;
    public UILabel relation5;

    /// <summary>
    /// Binding only: buttonType and tips are passed to UIBase unchanged at the end, and tips stays
    /// null unless the caller passes one.
    /// </summary>
    protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
    {
        // Every lookup below takes its path from parent, which is this object's transform. When
        // assetId is set, it chooses the prefab as given; when it is null, the HeroInfoUI prefab
        // is loaded. A different prefab therefore has to keep every node path used here.
        Transform parent = this.transform;
        // The prefab is loaded first because every lookup below searches the children it adds.
        UIBase.LoadUIPrefab(assetId == null ? "Prefabs/Gui/HeroInfoUI" : assetId, parent, false);
        // For each button found, UIEventListener.Get returns that GameObject's listener, adding
        // one when there is none. onClick is assigned rather than added to, so ButtonClickHandler
        // replaces any click delegate set on it before.
        this.btnFight = ObjectUtil.Find<UIZoomButton>("RightArea/Buttons/BtnFight", parent);
        if (this.btnFight != null)
        {
            this.btnFightListener = UIEventListener.Get(this.btnFight.gameObject);
            // The ten buttons share ButtonClickHandler, which gets the clicked GameObject as its
            // argument, so it can only tell the buttons apart by comparing that object with each
            // button's gameObject.
            this.btnFightListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.btnRest = ObjectUtil.Find<UIZoomButton>("RightArea/Buttons/BtnRest", parent);
        if (this.btnRest != null)
        {
            this.btnRestListener = UIEventListener.Get(this.btnRest.gameObject);
            this.btnRestListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.btnEnforce = ObjectUtil.Find<UIZoomButton>("RightArea/Buttons/BtnEnforce", parent);
        if (this.btnEnforce != null)
        {
            this.btnEnforceListener = UIEventListener.Get(this.btnEnforce.gameObject);
            this.btnEnforceListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.btnRaiseStar = ObjectUtil.Find<UIZoomButton>("RightArea/Buttons/BtnRaiseStar", parent);
        if (this.btnRaiseStar != null)
        {
            this.btnRaiseStarListener = UIEventListener.Get(this.btnRaiseStar.gameObject);
            this.btnRaiseStarListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.btnTakeOff = ObjectUtil.Find<UIZoomButton>("RightArea/Buttons/BtnTakeOff", parent);
        if (this.btnTakeOff != null)
        {
            this.btnTakeOffListener = UIEventListener.Get(this.btnTakeOff.gameObject);
            this.btnTakeOffListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.btnPutOn = ObjectUtil.Find<UIZoomButton>("RightArea/Buttons/BtnPutOn", parent);
        if (this.btnPutOn != null)
        {
            this.btnPutOnListener = UIEventListener.Get(this.btnPutOn.gameObject);
            this.btnPutOnListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        // The two switch buttons live in LeftArea, apart from the six action buttons under
        // RightArea/Buttons.
        this.btnSwitch0 = ObjectUtil.Find<UIZoomButton>("LeftArea/BtnSwitch0", parent);
        if (this.btnSwitch0 != null)
        {
            this.btnSwitch0Listener = UIEventListener.Get(this.btnSwitch0.gameObject);
            this.btnSwitch0Listener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.btnSwitch1 = ObjectUtil.Find<UIZoomButton>("LeftArea/BtnSwitch1", parent);
        if (this.btnSwitch1 != null)
        {
            this.btnSwitch1Listener = UIEventListener.Get(this.btnSwitch1.gameObject);
            this.btnSwitch1Listener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        // BtnLeft and BtnRight sit at the same level as LeftArea and RightArea, inside neither
        // area.
        this.btnLeft = ObjectUtil.Find<UIZoomButton>("BtnLeft", parent);
        if (this.btnLeft != null)
        {
            this.btnLeftListener = UIEventListener.Get(this.btnLeft.gameObject);
            this.btnLeftListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        this.btnRight = ObjectUtil.Find<UIZoomButton>("BtnRight", parent);
        if (this.btnRight != null)
        {
            this.btnRightListener = UIEventListener.Get(this.btnRight.gameObject);
            this.btnRightListener.onClick = new UIEventListener.VoidDelegate(this.ButtonClickHandler);
        }
        // From here on, results are stored as they come, with no null check, unlike the buttons
        // above.
        this.photoInfo = ObjectUtil.Find<Transform>("LeftArea/PhotoInfo", parent);
        this.backGround2 = ObjectUtil.Find<UITexture>("LeftArea/PhotoInfo/BackGround2", parent);
        this.name = ObjectUtil.Find<UILabel>("LeftArea/PhotoInfo/Name", parent);
        this.star = ObjectUtil.Find<AwardStar>("LeftArea/PhotoInfo/StarLevel/HeroStar", parent);
        this.fightTag = ObjectUtil.Find<UISprite>("LeftArea/PhotoInfo/FightTag", parent);
        this.fightTag2 = ObjectUtil.Find<UISprite>("LeftArea/PhotoInfo/FightTag2", parent);
        this.fightPowerValue = ObjectUtil.Find<UITextCounter>("LeftArea/PhotoInfo/Fight/FightPowerValue", parent);
        this.equipInfo = ObjectUtil.Find<UIGroup>("LeftArea/PhotoInfo/Forward/EquipInfo", parent);
        this.weapon = ObjectUtil.Find<ItemRender>("LeftArea/PhotoInfo/Forward/EquipInfo/Weapon", parent);
        this.ring = ObjectUtil.Find<ItemRender>("LeftArea/PhotoInfo/Forward/EquipInfo/Ring", parent);
        this.head = ObjectUtil.Find<ItemRender>("LeftArea/PhotoInfo/Forward/EquipInfo/Head", parent);
        this.cloth = ObjectUtil.Find<ItemRender>("LeftArea/PhotoInfo/Forward/EquipInfo/Cloth", parent);
        this.belt = ObjectUtil.Find<ItemRender>("LeftArea/PhotoInfo/Forward/EquipInfo/Belt", parent);
        this.levelTag = ObjectUtil.Find<Transform>("LeftArea/PhotoInfo/Forward/LevelTag", parent);
        this.levelInfo = ObjectUtil.Find<UILabel>("LeftArea/PhotoInfo/Forward/LevelTag/LevelInfo", parent);
        this.heroPanel = ObjectUtil.Find<UIModelLoader>("LeftArea/HeroPanel", parent);
        this.heroSpecInfo = ObjectUtil.Find<Transform>("LeftArea/HeroSpecInfo", parent);
        this.contents = ObjectUtil.Find<Transform>("LeftArea/HeroSpecInfo/Contents", parent);
        // The node name Scroll Bar contains a space, and the path has to match it exactly.
        this.scrollBar = ObjectUtil.Find<UIScrollBar>("LeftArea/HeroSpecInfo/Scroll Bar", parent);
        this.emptyInfo1 = ObjectUtil.Find<Transform>("LeftArea/HeroSpecInfo/Contents/EmptyInfo1", parent);
        this.relationDetail = ObjectUtil.Find<Transform>("LeftArea/HeroSpecInfo/Contents/RelationDetail", parent);
        this.relationTitle1 = ObjectUtil.Find<UILabel>("LeftArea/HeroSpecInfo/Contents/RelationDetail/Relation1/RelationTitle1", parent);
        this.relationValue1 = ObjectUtil.Find<UILabel>("LeftArea/HeroSpecInfo/Contents/RelationDetail/Relation1/RelationValue1", parent);
        this.relationTitle2 = ObjectUtil.Find<UILabel>("LeftArea/HeroSpecInfo/Contents/RelationDetail/Relation2/RelationTitle2", parent);
        this.relationValue2 = ObjectUtil.Find<UILabel>("LeftArea/HeroSpecInfo/Contents/RelationDetail/Relation2/RelationValue2", parent);
        this.relationTitle3 = ObjectUtil.Find<UILabel>("LeftArea/HeroSpecInfo/Contents/RelationDetail/Relation3/RelationTitle3", parent);
        this.relationValue3 = ObjectUtil.Find<UILabel>("LeftArea/HeroSpecInfo/Contents/RelationDetail/Relation3/RelationValue3", parent);
        this.relationTitle4 = ObjectUtil.Find<UILabel>("LeftArea/HeroSpecInfo/Contents/RelationDetail/Relation4/RelationTitle4", parent);
        this.relationValue4 = ObjectUtil.Find<UILabel>("LeftArea/HeroSpecInfo/Contents/RelationDetail/Relation4/RelationValue4", parent);
        this.relationTitle5 = ObjectUtil.Find<UILabel>("LeftArea/HeroSpecInfo/Contents/RelationDetail/Relation5/RelationTitle5", parent);
        this.relationValue5 = ObjectUtil.Find<UILabel>("LeftArea/HeroSpecInfo/Contents/RelationDetail/Relation5/RelationValue5", parent);
        this.relationTitle6 = ObjectUtil.Find<UILabel>("LeftArea/HeroSpecInfo/Contents/RelationDetail/Relation6/RelationTitle6", parent);
        this.relationValue6 = ObjectUtil.Find<UILabel>("LeftArea/HeroSpecInfo/Contents/RelationDetail/Relation6/RelationValue6", parent);
        this.relationValue1Extra = ObjectUtil.Find<UILabel>("LeftArea/HeroSpecInfo/Contents/RelationDetail/Relation1/RelationValue1Extra", parent);
        this.teamLevelValue1 = ObjectUtil.Find<UILabel>("LeftArea/HeroSpecInfo/Contents/TeamLevel/TeamLevelValue1", parent);
        this.teamLevelValue2 = ObjectUtil.Find<UILabel>("LeftArea/HeroSpecInfo/Contents/TeamLevel/TeamLevelValue2", parent);
        this.teamLevelValue3 = ObjectUtil.Find<UILabel>("LeftArea/HeroSpecInfo/Contents/TeamLevel/TeamLevelValue3", parent);
        this.teamLevelValue4 = ObjectUtil.Find<UILabel>("LeftArea/HeroSpecInfo/Contents/TeamLevel/TeamLevelValue4", parent);
        this.teamLevelValue5 = ObjectUtil.Find<UILabel>("LeftArea/HeroSpecInfo/Contents/TeamLevel/TeamLevelValue5", parent);
        this.level = ObjectUtil.Find<UILabel>("RightArea/HeroDetailInfo/Level/LevelValue", parent);
        this.maxLevelInfo = ObjectUtil.Find<UILabel>("RightArea/HeroDetailInfo/Level/MaxLevelInfo", parent);
        this.progressBar = ObjectUtil.Find<UISlider>("RightArea/HeroDetailInfo/Level/ProgressBar", parent);
        this.labelProgressNum = ObjectUtil.Find<UILabel>("RightArea/HeroDetailInfo/Level/ProgressBar/LabelProgressNum", parent);
        this.strengthenValue = ObjectUtil.Find<UILabel>("RightArea/HeroDetailInfo/Enforce/StrengthenValue", parent);
        this.jobTag = ObjectUtil.Find<UISprite>("RightArea/HeroDetailInfo/Job/JobTag", parent);
        this.jobValue = ObjectUtil.Find<UILabel>("RightArea/HeroDetailInfo/Job/JobValue", parent);
        this.element = ObjectUtil.Find<UISprite>("RightArea/HeroDetailInfo/Job/Element", parent);
        this.valueLife = ObjectUtil.Find<UILabel>("RightArea/HeroDetailInfo/Property/Life/ValueLife", parent);
        this.valueAttack = ObjectUtil.Find<UILabel>("RightArea/HeroDetailInfo/Property/Attack/ValueAttack", parent);
        this.valueSkilledAttack = ObjectUtil.Find<UILabel>("RightArea/HeroDetailInfo/Property/SkilledAttack/ValueSkilledAttack", parent);
        this.valueDefense = ObjectUtil.Find<UILabel>("RightArea/HeroDetailInfo/Property/Defense/ValueDefense", parent);
        this.valueSkilledDefense = ObjectUtil.Find<UILabel>("RightArea/HeroDetailInfo/Property/SkilledDefense/ValueSkilledDefense", parent);
        this.lethalSkill = ObjectUtil.Find<TipsHandler>("RightArea/HeroDetailInfo/LethalSkill", parent);
        this.lethalSkillIcon = ObjectUtil.Find<UITexture>("RightArea/HeroDetailInfo/LethalSkill/LethalSkillIcon", parent);
        this.lethalSkillName = ObjectUtil.Find<UILabel>("RightArea/HeroDetailInfo/LethalSkill/LethalSkillName", parent);
        this.lethalSkillDesc = ObjectUtil.Find<UILabel>("RightArea/HeroDetailInfo/LethalSkill/LethalSkillDesc", parent);
        this.passiveSkill = ObjectUtil.Find<UIGroup>("RightArea/HeroDetailInfo/PassiveSkill", parent);
        this.skillInfo1 = ObjectUtil.Find<ItemRender>("RightArea/HeroDetailInfo/PassiveSkill/SkillInfo1", parent);
        this.skillInfo2 = ObjectUtil.Find<ItemRender>("RightArea/HeroDetailInfo/PassiveSkill/SkillInfo2", parent);
        this.skillInfo3 = ObjectUtil.Find<ItemRender>("RightArea/HeroDetailInfo/PassiveSkill/SkillInfo3", parent);
        this.skillInfo4 = ObjectUtil.Find<ItemRender>("RightArea/HeroDetailInfo/PassiveSkill/SkillInfo4", parent);
        this.skillInfo5 = ObjectUtil.Find<ItemRender>("RightArea/HeroDetailInfo/PassiveSkill/SkillInfo5", parent);
        this.skillInfo6 = ObjectUtil.Find<ItemRender>("RightArea/HeroDetailInfo/PassiveSkill/SkillInfo6", parent);
        this.skillInfo7 = ObjectUtil.Find<ItemRender>("RightArea/HeroDetailInfo/PassiveSkill/SkillInfo7", parent);
        this.skillInfo8 = ObjectUtil.Find<ItemRender>("RightArea/HeroDetailInfo/PassiveSkill/SkillInfo8", parent);
        // The relations button and the lethal skill get their click handler from HeroInfoUI.
        this.relations = ObjectUtil.Find<UIZoomButton>("RightArea/HeroDetailInfo/Relations", parent);
        this.emptyInfo = ObjectUtil.Find<Transform>("RightArea/HeroDetailInfo/Relations/EmptyInfo", parent);
        this.relation0 = ObjectUtil.Find<UILabel>("RightArea/HeroDetailInfo/Relations/Relation0", parent);
        this.relation1 = ObjectUtil.Find<UILabel>("RightArea/HeroDetailInfo/Relations/Relation1", parent);
        this.relation2 = ObjectUtil.Find<UILabel>("RightArea/HeroDetailInfo/Relations/Relation2", parent);
        this.relation3 = ObjectUtil.Find<UILabel>("RightArea/HeroDetailInfo/Relations/Relation3", parent);
        this.relation4 = ObjectUtil.Find<UILabel>("RightArea/HeroDetailInfo/Relations/Relation4", parent);
        this.relation5 = ObjectUtil.Find<UILabel>("RightArea/HeroDetailInfo/Relations/Relation5", parent);
        // The view format holds no references between nodes, so the detail scroll view is joined
        // to its bar here; HeroInfoUI reads and restores the bar's value.
        this.contents.GetComponent<UIScrollView>().verticalScrollBar = this.scrollBar;
        // base.Initialite comes last, after every lookup and the scroll bar link, so whatever it
        // runs on this object finds the fields already bound; called first, anything it reached
        // would see them unset.
        base.Initialite(buttonType, tips);
    }
}
