/*
 * Lets a UI object open the shared tip panel. CreateTipHander prepares the object once. The
 * SetType/SetItemDes methods turn different item shapes into a tip type plus the inherited data
 * field. OnClick then passes both to TipsManager.ShowTips, with this GameObject as the tip target.
 */
using UnityEngine;

public class TipsHandler : UITemplate {
    public CommonTipsType type;
    
    public static TipsHandler CreateTipHander(GameObject target)
    {
        // An existing handler is returned as is, so repeated calls add no second collider or
        // clickable.
        TipsHandler th = target.GetComponent<TipsHandler>();
        if (th == null)
        {
            th = target.AddComponent<TipsHandler>();

            target.AddComponent<UIClickable>();
            // The collider lets clicks reach this object. TipsManager.Update compares
            // UICamera.lastHit against it, so it must sit on the same GameObject that becomes the
            // tip target. Its size is taken from the bounds of the widgets under target.
            BoxCollider bc = target.AddComponent<BoxCollider>();
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(target.transform, true);
            bc.size = b.size;
        }
        return th;
    }

    public void SetTypeBaseOnUserItem(UserItemData item)
    {
        // Item types not listed here leave both type and data unchanged.
        switch (item.itemType)
        {
            case UserItemType.TYPE_HERO:
			case UserItemType.TYPE_BATTLE_HERO:
                type = CommonTipsType.HeroTips;
                data = item.getHero();
                break;
            case UserItemType.TYPE_EQUIP:
                type = CommonTipsType.EquipTips;
                data = item.getEquip();
                break;
            case UserItemType.TYPE_SKILL:
                type = CommonTipsType.PassiveSkillTips;
                data = item.getSkill();
                break;
            case UserItemType.TYPE_MATERIAL:
            case UserItemType.TYPE_FRAGMENT:
            case UserItemType.TYPE_GIFT:
			case UserItemType.TYPE_TITLE:
                type = CommonTipsType.GoodsTips;
                // Goods tips keep the UserItemData itself; TipsManager later resolves its name and
                // text by itemType and itemId.
                data = item;
                break;
        }
    }


    public void SetTypeBaseOnIpackage(IPackageData item)
    {
        // Player-owned hero, equip and skill records are swapped for their static info, looked up
        // by id.
        if(item is UserHeroData){
            UserHeroData aUserHeroData = (UserHeroData)item;
            base.data = StaticData.Instance.HeroInfoDataDictionary[aUserHeroData.heroId];
            this.type = CommonTipsType.HeroTips;
        } else if(item is UserEquipData){
            UserEquipData aUserEquipData = (UserEquipData)item;
            base.data = StaticData.Instance.EquipInfoDataDictionary[aUserEquipData.equipId];
            this.type = CommonTipsType.EquipTips;
        } else if(item is UserSkillData){
            UserSkillData aUserSkillData = (UserSkillData)item;
            base.data = StaticData.Instance.SkillInfoDataDictionary[aUserSkillData.skillId];
            this.type = CommonTipsType.PassiveSkillTips;
        } else if(item is SkillInfoData){
            base.data = item;
            this.type = CommonTipsType.PassiveSkillTips;
        }else if(item is UserItemData){
			SetTypeBaseOnUserItem(item as UserItemData);
        }else if(item is ChestInfoData){
            // A chest entry is copied into a new UserItemData carrying only id, type and count, so
            // it goes through the same mapping as an owned item.
            ChestInfoData aChestInfoData = (item as ChestInfoData);
            UserItemData aUserItemData = new UserItemData();
            aUserItemData.itemId = aChestInfoData.itemId;
            aUserItemData.itemType = aChestInfoData.itemType;
            aUserItemData.itemNum = aChestInfoData.itemNum;
            SetTypeBaseOnUserItem(aUserItemData);
        }


    }

    public void SetItemDes(string s)
    {
		data = s;
        type = CommonTipsType.Text;
        
    }

    void OnClick()
    {
        // Passing gameObject makes this object the tip target; the panel fades out as soon as the
        // pointer's hit collider belongs to anything else.
        TipsManager.ShowTips(type, data, gameObject);
    }

}
