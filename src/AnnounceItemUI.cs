/*
 * Popup window showing the details of the item named in an announcement. AnnounceRender opens it
 * and then calls InitUI. InitUI reads the item type and shows one of three panels (equipment,
 * skill or hero), each filled from StaticData tables keyed by the announcement's itemId. Any other
 * item type leaves the widgets as they were. The static instance field is set on initialisation
 * and cleared on termination, so it is non-null only while the window exists.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 喇叭公告弹出的窗口
/// </summary>
public class AnnounceItemUI : BaseAnnounceItemUI, IModal {
    public HeroInfoData heroInfo;
    private AnnounData anndata;
    public static AnnounceItemUI instance;

    protected override void Initialite() {
        base.Initialite();
        instance = this;
    }

    protected override void Terminate() {
        base.Terminate();
        instance = null;
    }

    /// <summary>
    /// Must be called after the window opens. The stored announcement is read by the Set*Info
    /// helpers, and its itemType chooses which panel is shown.
    /// </summary>
    public void InitUI(AnnounData anndata) {
        this.anndata = anndata;
        int itemType = anndata.itemType;
        // 装备
        if (itemType == UserItemDataBase.CATEGORY_EQUIP) {
            equip.gameObject.SetActive(true);
            skill.gameObject.SetActive(false);
            hero.gameObject.SetActive(false);
            itemInfo.gameObject.SetActive(true);
            mISC.gameObject.SetActive(true);
            SetEquipInfo();
        }
        // 技能
        else if (itemType == UserItemDataBase.CATEGORY_SKILL) {
            equip.gameObject.SetActive(false);
            skill.gameObject.SetActive(true);
            hero.gameObject.SetActive(false);
            itemInfo.gameObject.SetActive(true);
            mISC.gameObject.SetActive(true);
            SetSkillInfo();
        }
        // 英雄
        else if (itemType == UserItemDataBase.CATEGORY_HERO) {
            equip.gameObject.SetActive(false);
            skill.gameObject.SetActive(false);
            hero.gameObject.SetActive(true);
            // The hero layout hides the itemInfo and mISC widgets that the equipment and skill
            // panels share.
            itemInfo.gameObject.SetActive(false);
            mISC.gameObject.SetActive(false);
            SetHeroInfo();
        }
    }

    private void SetHeroInfo() {
        heroInfo = StaticData.Instance.HeroInfoDataDictionary[anndata.itemId];
        // A fresh UserHeroData carrying only the hero id is used for the group and relationship
        // lookups further down.
        UserHeroData userHeroData = new UserHeroData();
        userHeroData.heroId = heroInfo.id;

        heroPanel.data = heroInfo;
        // 属性
        
        int index = ((HeroInfoData)heroInfo).job;        
		// element and job are 1-based indices into the constant sprite-name arrays. A job of 0
		// clears the job tag sprite instead of indexing.
		elementTag.spriteName = Const.HERO_ELEMTNTS[((HeroInfoData)heroInfo).element - 1];
        tag.spriteName = (index > 0) ? Const.HERO_JOB[index - 1] : null;
        
        // The hero name fills the localized template, with the literal "1" as its first argument.
        labelName.text = string.Format(Localization.Get("trainHeroQiyu_heroName"), "1", ((HeroInfoData)heroInfo).GetName());
		((AwardStar)stars.GetComponent("AwardStar")).count = ((HeroInfoData)heroInfo).GetStar();

        valueLife.text = ((HeroInfoData)heroInfo).hp.ToString();
        valueAttack.text = ((HeroInfoData)heroInfo).ap.ToString();
        valueSkilledAttack.text = ((HeroInfoData)heroInfo).sp.ToString();
        valueDefense.text = ((HeroInfoData)heroInfo).ac.ToString();
        valueSkilledDefense.text = ((HeroInfoData)heroInfo).sc.ToString();

        // 技能
        SkillInfoData skill = StaticData.Instance.GetSkillByID(((HeroInfoData)heroInfo).aSkillId);
        // 绝技        
		lethalSkillIcon.mainTexture = Util.GetIconTexture(skill.icon, true);
        lethalSkillName.text = skill.name;
        // 关联

        UILabel[] relationLabels = {
                                      relation0,
                                      relation1,
                                      relation2,
                                      relation3,
                                      relation4,
                                      relation5,
                                  };
		
        List<HeroGroupInfoData> heroGroups = userHeroData.GetAllHeroGroups();
        
        List<HeroRelationshipInfoData> heroRelations = userHeroData.GetHeroRelationships(false);

        // label显示
        for (int labelIndex = 0; labelIndex < relationLabels.Length; ++labelIndex) {
            if (labelIndex < heroGroups.Count) {
                HeroGroupInfoData heroGroup = heroGroups[labelIndex];
                relationLabels[labelIndex].text = heroGroup.name;
            } else if (labelIndex < (heroGroups.Count + heroRelations.Count)) {
                HeroRelationshipInfoData heroRelation = heroRelations[labelIndex - heroGroups.Count];
                relationLabels[labelIndex].text = heroRelation.name.ToString();
            } else {
                relationLabels[labelIndex].text = string.Empty;
            }
        }
        heroRelationTips.text = "    " + Localization.Get("heroinfo_relationTip");

        title.text = Localization.Get("announce_itemTitle1");
        // The backdrop texture name is built from the hero's star count.
        bossBackGround.mainTexture = Util.GetIconTexture("GOD_yxxx_pai_di_" + ((HeroInfoData)heroInfo).GetStar(),false);
    }
    private void SetEquipInfo() {
		EquipInfoData equipInfo = StaticData.Instance.EquipInfoDataDictionary[anndata.itemId];
		itemInfo.data = equipInfo;

		// slot is 1-based into the slot key array, so slot 1 reads the first key.
		slotValue.text = Localization.Get(Const.EQUIP_SLOTS[equipInfo.slot - 1]);

		SetEquipProperty(propertyTitle1, propertyTitle2, propertyTitle3, propertyValue1, propertyValue2, propertyValue3, equipInfo);
 
        title.text = Localization.Get("announce_itemTitle3");
    }

    private void SetSkillInfo() {
        // Horizontal gap between the job tag and the job label: 35 when the tag is visible, 8 when
        // it is hidden.
        Vector3 offset = new Vector3(35, 0, 0);
        Vector3 offset2 = new Vector3(8, 0, 0);

        SkillInfoData skillInfo = StaticData.Instance.SkillInfoDataDictionary[anndata.itemId];
		itemInfo.data = skillInfo;

		// SKILL_TYPES is indexed by job directly, while HERO_JOB below uses job - 1. A job of 0
		// therefore still gets a label, but its tag is disabled.
		skillJobValue.text = Localization.Get(Const.SKILL_TYPES[skillInfo.job]);
		skillJobTag.enabled = true;

		if (skillInfo.job != 0) {
			skillJobTag.spriteName = Const.HERO_JOB[skillInfo.job - 1];
			skillJobValue.transform.localPosition = skillJobTag.transform.localPosition + offset;
		} else {
			skillJobValue.transform.localPosition = skillJobTag.transform.localPosition + offset2;
			skillJobTag.enabled = false;
		}

        skillDescription.text = skillInfo.desc;

        title.text = Localization.Get("announce_itemTitle2");
    }

    private void SetEquipProperty(UILabel title1, UILabel title2, UILabel title3,
                                  UILabel value1, UILabel value2, UILabel value3, EquipInfoData equip) {

        // A null equipment hides all six labels and returns before any text is written.
        bool isActive = equip != null;

        value3.enabled = isActive;
        value2.enabled = isActive;
        value1.enabled = isActive;
        title3.enabled = isActive;
        title2.enabled = isActive;
        title1.enabled = isActive;
        // 资料错误
        if (equip == null) {
            return;
        }
        // 会有一个已经错误的数据要跳过显示
        int[] validProperty = equip.GetValidProperty();
        if (validProperty.Length != equip.GetValidPropertyNumber()) {
            return;
        }

        // 第一属性
        title1.text = Localization.Get(equip.GetPropertyNameByIndex(validProperty[0])) + ":";
        value1.text = "+" + equip.GetPropertyByIndex(validProperty[0]);
        // 第二属性
        title2.text = Localization.Get(equip.GetPropertyNameByIndex(validProperty[1])) + ":";
        value2.text = "+" + equip.GetPropertyByIndex(validProperty[1]);
        // 第三属性
        title3.text = Localization.Get(equip.GetPropertyNameByIndex(validProperty[2])) + ":";
        value3.text = "+" + equip.GetPropertyByIndex(validProperty[2]);

    }

    protected override void ButtonClickHandler(GameObject go) {
        base.ButtonClickHandler(go);
        // Close removes this window. The detail button opens HeroDetailInfoUI and moves its root
        // object to the UIForward layer.
        if (go == btnClose.gameObject) {
            UIManager.Close<AnnounceItemUI>();
        } else if (go == btnDetail.gameObject) {
            ((GameObject) UIManager.Open<HeroDetailInfoUI>().gameObject).layer =
                LayerMask.NameToLayer("UIForward");
        }
    }
}
