/*
 * Shows the player's VIP status and a list of VIP level rewards. RefreshUIData fills in the level,
 * the progress bar and the remaining spend from Profile and VipInfoData. It then loads every
 * VipInfoData into awardList and selects the entry for the current level. The recharge buttons
 * open StoreUI on its diamond tab, or switch a StoreUI that is already open to that tab.
 */
using UnityEngine;
using System.Collections.Generic;

public class VipUI : BaseVipUI
{
    public static VipUI instance = null;
    bool isInit = false;
    protected override void Initialite()
    {
        base.Initialite();
        instance = this;
        awardList.needConstrainToNextCell = true;
    }

    public void RefreshUIData()
    {
        RefreshStaticData();
        setAllVip();
    }

    public void RefreshStaticData()
    {
        vipLevel.text = string.Format(Localization.Get("newVipUI_vipLevel"), Profile.Instance.user.vipLevel);
        // These two lines choose a recharge button by VIP level, but the first-charge check at the
        // end of the method overrides both.
        btnRecharge.gameObject.SetActive(Profile.Instance.user.vipLevel > 0);
        btnRecharge2.gameObject.SetActive(Profile.Instance.user.vipLevel == 0);

        if (Profile.Instance.user.vipLevel > 0 && Profile.Instance.user.vipLevel < VipInfoData.GetMaxLevel())
        {

            // Progress is GetLevelExp(vipPoint) divided by GetLevelMaxExp(level); e.g. 30 of 120
            // gives a slider value of 0.25, the text 30/120, and 90 left to spend.
            scheduleSlider.value = (float )VipInfoData.GetLevelExp(Profile.Instance.user.vipPoint) / (float )VipInfoData.GetLevelMaxExp(Profile.Instance.user.vipLevel);
            scheduleText.text = VipInfoData.GetLevelExp(Profile.Instance.user.vipPoint).ToString() + "/" + VipInfoData.GetLevelMaxExp(Profile.Instance.user.vipLevel).ToString();
            needSpendLabel.text = (VipInfoData.GetLevelMaxExp(Profile.Instance.user.vipLevel) - VipInfoData.GetLevelExp(Profile.Instance.user.vipPoint)).ToString();
            nextVipLevel.text = string.Format(Localization.Get("newVipUI_vipLevel"), Profile.Instance.user.vipLevel + 1);
        }
        else if (Profile.Instance.user.vipLevel == 0)
        {
            scheduleSlider.value = (float)VipInfoData.GetLevelExp(Profile.Instance.user.vipPoint) / (float)VipInfoData.GetLevelMaxExp(Profile.Instance.user.vipLevel);
            scheduleText.text = VipInfoData.GetLevelExp(Profile.Instance.user.vipPoint).ToString() + "/" + VipInfoData.GetLevelMaxExp(Profile.Instance.user.vipLevel).ToString();
            // At level 0 the remaining spend subtracts the raw vipPoint rather than GetLevelExp.
            needSpendLabel.text = (VipInfoData.GetLevelMaxExp(Profile.Instance.user.vipLevel) - Profile.Instance.user.vipPoint).ToString();
            nextVipLevel.text = string.Format(Localization.Get("newVipUI_vipLevel"), Profile.Instance.user.vipLevel + 1);
        }
        else if(VipInfoData.GetMaxLevel() == Profile.Instance.user.vipLevel)
        {
            scheduleText.text = "MAX";
            scheduleSlider.value = 1.0f;
            needSpend.gameObject.SetActive(false);
        }

        // If GetFirstCharge is false for all three ids, the plain recharge button is shown; if any
        // of them is true, the first-recharge label, the sprite and the second button are shown
        // instead.
        if (!Profile.Instance.GetFirstCharge(5003) && !Profile.Instance.GetFirstCharge(5005) && !Profile.Instance.GetFirstCharge(5007))
        {
            firstRechargeLabel.gameObject.SetActive(false);
            firstRechargeSprite.gameObject.SetActive(false);
            btnRecharge2.gameObject.SetActive(false);
            btnRecharge.gameObject.SetActive(true);
        }
        else
        {
            firstRechargeLabel.gameObject.SetActive(true);
            firstRechargeSprite.gameObject.SetActive(true);
            btnRecharge2.gameObject.SetActive(true);
            btnRecharge.gameObject.SetActive(false);
            firstRechargeLabel.text = string.Format(Localization.Get("newVipUI_firstRechargeTimes"), "2");
        }
    }

    void setAllVip()
    {
        List<VipInfoData> vipInfo = new List<VipInfoData>();
        // Copying the entries into a SortedDictionary orders the values by key, using the default
        // comparer, before they are handed to the list.
        SortedDictionary<object, VipInfoData> Vipdic = new SortedDictionary<object, VipInfoData>(StaticData.Instance.VipInfoDictionary);
        foreach (KeyValuePair<object, VipInfoData> item in Vipdic)
        {
            vipInfo.Add(item.Value);
        }
        awardList.setData(vipInfo, true);
        // The user's VIP level is passed as the selected index.
        awardList.setSelected(new int[] { Profile.Instance.user.vipLevel });
    }

    void Update()
    {

    }

    protected override void Terminate()
    {
        base.Terminate();
        instance = null;
    }

    protected override void ButtonClickHandler(GameObject go)
    {
        // The base handler runs first, then the two recharge buttons are checked.
        base.ButtonClickHandler(go);

        if (go == btnRecharge.gameObject || go == btnRecharge2.gameObject)
        {
            if (StoreUI.instance == null)
            {
                UIManager.Open<StoreUI>().currentSelectIndex = StoreType.Diamond;
            }
            else
            {
                StoreUI.instance.currentSelectIndex = StoreType.Diamond;
            }

        }

    }


}
