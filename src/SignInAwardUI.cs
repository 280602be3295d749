/*
 * Modal dialog that shows the reward just claimed, with a recharge button when the day's VIP
 * double is above the player's VIP level. Any button closes it; the pay button also sets charge,
 * so that Terminate opens the store on its Diamond tab, or switches an open store to that tab.
 */
using UnityEngine;

/// <summary>
/// 签到领取奖励界面
/// </summary>

public class SignInAwardUI : BaseSignInAward,IModal
{
    SigninInfoData _Data;           //此界面显示信息实例
    bool charge = false;

    public void SetSignInAwardUIData(SigninInfoData iData, bool bDouble = false)
    {
        _Data = iData;
        //初始化图标显示
        RefreshItemInfo(bDouble);
    }

    protected override void Initialite()
    {
        base.Initialite();
    }

    /// <summary>
    /// 刷新界面物品信息
    /// </summary>
    private void RefreshItemInfo(bool bDouble = false)
    {
        UserItemData userItemData = _Data.GetUserItemData();

        if (bDouble)
        {
            // The count shown is doubled here; CheckInRender grants the doubled amount separately.
            userItemData.itemNum *= 2;
        }

        itemInfo.data = userItemData;


        if (_Data.vipLevel > Profile.Instance.user.vipLevel)
        {
            vIPDoubleLabel.gameObject.SetActive(true);
            vIPDoubleLabel.text = string.Format(Localization.Get("signInUI_vipDoubleAward"), _Data.vipLevel.ToString());

        }
        else
        {
            vIPDoubleLabel.gameObject.SetActive(false);
            btnPay.gameObject.SetActive(false);

            // With the pay button hidden, the close button is centred by moving it to x = 0.
            btnClose.gameObject.transform.localPosition = new Vector3(0, btnClose.gameObject.transform.localPosition.y, btnClose.gameObject.transform.localPosition.z);
        }
    }


    /// <summary>
    /// 关闭领取奖励界面
    /// </summary>
    /// <param name="gameObj"></param>
    protected override void ButtonClickHandler(GameObject gameObj)
    {
        // Every click closes the dialog; the pay button also sets charge.
        UIManager.Close(this);

        if (gameObj == btnClose.gameObject)
        {
            return;
        }
        else if (gameObj == btnPay.gameObject)
        {
            charge = true;
            return;
        }
    }

    protected override void Terminate()
    {
        base.Terminate();
        if (charge)
        {
            // A store that is already open is switched to the Diamond tab instead of being opened
            // again.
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
