/*
 * Loads the MysteryStoreItemUI prefab, or the prefab named by assetId, under this object's
 * transform. Every widget is then resolved by a slash-separated path from that transform and kept
 * in a public field. BtnClose and BtnExchange both send clicks to the shared handler, so that
 * handler has to tell them apart. The fields cover the exchange cost, the item render with its
 * overlays, and three content sections: description, equipment properties and hero base stats.
 * Base initialisation runs last, after all of them are bound.
 */
using UnityEngine;

/// <summary>
/// 通用UITemplate通用父类
/// </summary>
public class BaseMysteryStoreItemUI : UIBase
{
    public UISprite backGroud2;
    public UIZoomButton btnClose;
    public UIEventListener btnCloseListener;
    public UIZoomButton btnExchange;
    public UIEventListener btnExchangeListener;
    public UILabel needNum;
    public UISprite needItem;
    public UILabel title1;
    public UILabel title2;
    public ItemRender itemInfo;
    public UISprite frame;
    public UISprite collectionTag;
    public UILabel collectionTip;
    public UILabel numCount;
    public UILabel strengthenLevel;
    public Transform star;
    public UILabel starCount;
    public Transform descriptionTransform;
    public UILabel description;
    public Transform equipInfoTransform;
    public UILabel propertyTitle1;
    public UILabel propertyTitle2;
    public UILabel propertyTitle3;
    public UILabel propertyValue1;
    public UILabel propertyValue2;
    public UILabel propertyValue3;
    public UILabel title;
    public Transform heroInfoTransform;
    public UILabel valueAttack;
    public UILabel valueDefense;
    public TipsHandler lethalSkill;
    public UITexture lethalSkillIcon;
    public UILabel lethalSkillName;
    public UILabel valueLife;
    public UILabel valueSkilledAttack;
    public UILabel valueSkilledDefense;

    /// <summary>
    /// 组件初始化
    /// </summary>	
    protected override void Initialite(
    						UIBase.HomeButtonType buttonType, string tips = null)
    {
        Transform trans = this.transform;
        // The load must come before the lookups, since it is handed the transform they all search
        // from. A null assetId selects the default path.
        LoadUIPrefab(this.assetId == null ? "Prefabs/Gui/MysteryStoreItemUI" : this.assetId, trans, false);
			backGroud2 = ObjectUtil.Find<UISprite>("BackGroud2", trans);
			btnClose = ObjectUtil.Find<UIZoomButton>("BtnClose", trans);
			// A listener is attached only when the button is found, because its gameObject is used
			// at once. Assigning onClick replaces any handler already set on that listener rather
			// than adding one.
			if(btnClose != null)
			{
				btnCloseListener = UIEventListener.Get(btnClose.gameObject);
				btnCloseListener.onClick = this.ButtonClickHandler;
			}
			btnExchange = ObjectUtil.Find<UIZoomButton>("BtnExchange", trans);
			if(btnExchange != null)
			{
				btnExchangeListener = UIEventListener.Get(btnExchange.gameObject);
				btnExchangeListener.onClick = this.ButtonClickHandler;
			}
			needNum = ObjectUtil.Find<UILabel>("Exchange/NeedNum", trans);
			needItem = ObjectUtil.Find<UISprite>("Exchange/NeedItem", trans);
			// title1 and title2 sit under the top-level Title node, while title is looked up under
			// Content/Title, so the three are different labels.
			title1 = ObjectUtil.Find<UILabel>("Title/Title1", trans);
			title2 = ObjectUtil.Find<UILabel>("Title/Title2", trans);
			itemInfo = ObjectUtil.Find<ItemRender>("ItemInfo", trans);
			frame = ObjectUtil.Find<UISprite>("ItemInfo/Frame", trans);
			collectionTag = ObjectUtil.Find<UISprite>("ItemInfo/CollectionInfo/CollectionTag", trans);
			collectionTip = ObjectUtil.Find<UILabel>("ItemInfo/CollectionInfo/CollectionTip", trans);
			numCount = ObjectUtil.Find<UILabel>("ItemInfo/NumCount", trans);
			strengthenLevel = ObjectUtil.Find<UILabel>("ItemInfo/StrengthenLevel", trans);
			star = ObjectUtil.Find<Transform>("ItemInfo/Star", trans);
			starCount = ObjectUtil.Find<UILabel>("ItemInfo/Star/StarCount", trans);
			// Each of the three section roots is kept as a plain Transform next to the labels
			// inside it, so callers can reach the section node as well as its contents.
			descriptionTransform = ObjectUtil.Find<Transform>("Content/DescriptionTransform", trans);
			description = ObjectUtil.Find<UILabel>("Content/DescriptionTransform/Description", trans);
			equipInfoTransform = ObjectUtil.Find<Transform>("Content/EquipInfoTransform", trans);
			// Property titles and values pair by suffix: propertyTitle2 and propertyValue2 belong
			// together, and all six sit under Content/EquipInfoTransform/Property.
			propertyTitle1 = ObjectUtil.Find<UILabel>("Content/EquipInfoTransform/Property/PropertyTitle1", trans);
			propertyTitle2 = ObjectUtil.Find<UILabel>("Content/EquipInfoTransform/Property/PropertyTitle2", trans);
			propertyTitle3 = ObjectUtil.Find<UILabel>("Content/EquipInfoTransform/Property/PropertyTitle3", trans);
			propertyValue1 = ObjectUtil.Find<UILabel>("Content/EquipInfoTransform/Property/PropertyValue1", trans);
			propertyValue2 = ObjectUtil.Find<UILabel>("Content/EquipInfoTransform/Property/PropertyValue2", trans);
			propertyValue3 = ObjectUtil.Find<UILabel>("Content/EquipInfoTransform/Property/PropertyValue3", trans);
			title = ObjectUtil.Find<UILabel>("Content/Title", trans);
			heroInfoTransform = ObjectUtil.Find<Transform>("Content/HeroInfoTransform", trans);
			valueAttack = ObjectUtil.Find<UILabel>("Content/HeroInfoTransform/BaseProperty/Attack/ValueAttack", trans);
			valueDefense = ObjectUtil.Find<UILabel>("Content/HeroInfoTransform/BaseProperty/Defense/ValueDefense", trans);
			// The lethal skill node is bound as a TipsHandler and its icon as a UITexture, not a
			// UISprite. Each field type must match the component actually on that node.
			lethalSkill = ObjectUtil.Find<TipsHandler>("Content/HeroInfoTransform/BaseProperty/LethalSkill", trans);
			lethalSkillIcon = ObjectUtil.Find<UITexture>("Content/HeroInfoTransform/BaseProperty/LethalSkill/LethalSkillInfo/LethalSkillIcon", trans);
			lethalSkillName = ObjectUtil.Find<UILabel>("Content/HeroInfoTransform/BaseProperty/LethalSkill/LethalSkillName", trans);
			valueLife = ObjectUtil.Find<UILabel>("Content/HeroInfoTransform/BaseProperty/Life/ValueLife", trans);
			valueSkilledAttack = ObjectUtil.Find<UILabel>("Content/HeroInfoTransform/BaseProperty/SkilledAttack/ValueSkilledAttack", trans);
			valueSkilledDefense = ObjectUtil.Find<UILabel>("Content/HeroInfoTransform/BaseProperty/SkilledDefense/ValueSkilledDefense", trans);
        // Called after every lookup above, so the base step and anything it triggers see these
        // fields already bound.
        base.Initialite(buttonType, tips);
    }
}
