/*
 * Binds the strengthen screen's prefab to typed fields. The prefab is loaded from assetId when it
 * is set, or from the default StrengthenSuccessUI path otherwise. A confirm button, a model
 * loader, a root tips label and two mirrored stat boards are then resolved. Each board has attack,
 * defense, life, skill attack and skill defense label pairs, a strengthen value, a title and a
 * skill description. Clicks on the confirm button go to ButtonClickHandler, and the base
 * Initialite runs last.
 */
using UnityEngine;

/// <summary>
/// 类属性：公共UI类(强化界面)
/// 功能：装载处理公共的UI(强化界面)方面的操作
/// 备注：改名字为强化界面，提高通用性
/// </summary>
public class BaseStrengthenSuccessUI : UIBase
{
    public UIZoomButton btnConfirm;
    public UIEventListener btnConfirmListener;
    public UIModelLoader heroPanel;
    /// <summary>
    /// Fields without a suffix come from InfoBoard/OldBoard and fields ending in 1 come from
    /// InfoBoard/NewBoard, so defenseValue1 is NewEquipInfo/DefenseValue.
    /// </summary>
    public Transform oldEquipInfo;
    public UILabel attack;
    public UILabel attackValue;
    public UILabel defense;
    public UILabel defenseValue;
    public UILabel life;
    public UILabel lifeValue;
    public UILabel skillAttack;
    public UILabel skillAttackValue;
    public UILabel skillDefense;
    public UILabel skillDefenseValue;
    public UILabel skillDescription;
    public UILabel oldStrengthenValue;
    public UILabel oldBoardTitle;
    public Transform newEquipInfo;
    public UILabel attack1;
    public UILabel attackValue1;
    public UILabel defense1;
    public UILabel defenseValue1;
    public UILabel life1;
    public UILabel lifeValue1;
    public UILabel skillAttack1;
    public UILabel skillAttackValue1;
    public UILabel skillDefense1;
    public UILabel skillDefenseValue1;
    public UILabel newStrengthenValue;
    public UILabel newBoardTitle;
    public UILabel skillDescription1;
    /// <summary>
    /// Root Tips label. Inside Initialite, the parameter of the same name shadows this field, so
    /// the base call receives the parameter string, not this label.
    /// </summary>
    public UILabel tips;
    protected override void Initialite(UIBase.HomeButtonType buttonType, string tips = null)
    {
        Transform temp = transform;
        // Loaded before any lookup because every path below is resolved under temp.
        LoadUIPrefab(assetId == null ? "Prefabs/Gui/StrengthenSuccessUI" : assetId, temp, false);
        this.btnConfirm = ObjectUtil.Find<UIZoomButton>("BtnConfirm", temp);
        // The listener is wired only when the button is found; onClick is assigned rather than
        // added, so it replaces any handler already on that listener.
        if (this.btnConfirm != null)
        {
            this.btnConfirmListener = UIEventListener.Get(this.btnConfirm.gameObject);
            this.btnConfirmListener.onClick = ButtonClickHandler;
        }
        this.heroPanel = ObjectUtil.Find<UIModelLoader>("HeroPanel", temp);
        this.oldEquipInfo = ObjectUtil.Find<Transform>("InfoBoard/OldBoard/OldEquipInfo", temp);
        this.attack = ObjectUtil.Find<UILabel>("InfoBoard/OldBoard/OldEquipInfo/Attack", temp);
        this.attackValue = ObjectUtil.Find<UILabel>("InfoBoard/OldBoard/OldEquipInfo/AttackValue", temp);
        this.defense = ObjectUtil.Find<UILabel>("InfoBoard/OldBoard/OldEquipInfo/Defense", temp);
        this.defenseValue = ObjectUtil.Find<UILabel>("InfoBoard/OldBoard/OldEquipInfo/DefenseValue", temp);
        this.life = ObjectUtil.Find<UILabel>("InfoBoard/OldBoard/OldEquipInfo/Life", temp);
        this.lifeValue = ObjectUtil.Find<UILabel>("InfoBoard/OldBoard/OldEquipInfo/LifeValue", temp);
        this.skillAttack = ObjectUtil.Find<UILabel>("InfoBoard/OldBoard/OldEquipInfo/SkillAttack", temp);
        this.skillAttackValue = ObjectUtil.Find<UILabel>("InfoBoard/OldBoard/OldEquipInfo/SkillAttackValue", temp);
        this.skillDefense = ObjectUtil.Find<UILabel>("InfoBoard/OldBoard/OldEquipInfo/SkillDefense", temp);
        this.skillDefenseValue = ObjectUtil.Find<UILabel>("InfoBoard/OldBoard/OldEquipInfo/SkillDefenseValue", temp);
        // The skill description is the one old-board field outside OldEquipInfo; it lives under
        // OldSkillInfo.
        this.skillDescription = ObjectUtil.Find<UILabel>("InfoBoard/OldBoard/OldSkillInfo/SkillDescription", temp);
        this.oldStrengthenValue = ObjectUtil.Find<UILabel>("InfoBoard/OldBoard/OldStrengthenValue", temp);
        this.oldBoardTitle = ObjectUtil.Find<UILabel>("InfoBoard/OldBoard/OldBoardTitle", temp);
        this.newEquipInfo = ObjectUtil.Find<Transform>("InfoBoard/NewBoard/NewEquipInfo", temp);
        this.attack1 = ObjectUtil.Find<UILabel>("InfoBoard/NewBoard/NewEquipInfo/Attack", temp);
        this.attackValue1 = ObjectUtil.Find<UILabel>("InfoBoard/NewBoard/NewEquipInfo/AttackValue", temp);
        this.defense1 = ObjectUtil.Find<UILabel>("InfoBoard/NewBoard/NewEquipInfo/Defense", temp);
        this.defenseValue1 = ObjectUtil.Find<UILabel>("InfoBoard/NewBoard/NewEquipInfo/DefenseValue", temp);
        this.life1 = ObjectUtil.Find<UILabel>("InfoBoard/NewBoard/NewEquipInfo/Life", temp);
        this.lifeValue1 = ObjectUtil.Find<UILabel>("InfoBoard/NewBoard/NewEquipInfo/LifeValue", temp);
        this.skillAttack1 = ObjectUtil.Find<UILabel>("InfoBoard/NewBoard/NewEquipInfo/SkillAttack", temp);
        this.skillAttackValue1 = ObjectUtil.Find<UILabel>("InfoBoard/NewBoard/NewEquipInfo/SkillAttackValue", temp);
        this.skillDefense1 = ObjectUtil.Find<UILabel>("InfoBoard/NewBoard/NewEquipInfo/SkillDefense", temp);
        this.skillDefenseValue1 = ObjectUtil.Find<UILabel>("InfoBoard/NewBoard/NewEquipInfo/SkillDefenseValue", temp);
        this.newStrengthenValue = ObjectUtil.Find<UILabel>("InfoBoard/NewBoard/NewStrengthenValue", temp);
        this.newBoardTitle = ObjectUtil.Find<UILabel>("InfoBoard/NewBoard/NewBoardTitle", temp);
        // Mirrors the old board: the description comes from NewSkillInfo, not from NewEquipInfo.
        this.skillDescription1 = ObjectUtil.Find<UILabel>("InfoBoard/NewBoard/NewSkillInfo/SkillDescription", temp);
        this.tips = ObjectUtil.Find<UILabel>("Tips", temp);

        // Runs after every field is assigned, so the base initialisation sees this screen fully
        // bound.
        base.Initialite(buttonType, tips);

    }
}
