/*
 * Handles the reply to buying a store item. On success it applies the purchase to the shared
 * Profile singleton and shows or grants the returned items. It then refreshes each store,
 * activity, boss and VIP window that is open. The limit-over code and any error shown by
 * ShowErrMessage end handling before base.resultHandler runs. An empty returned item list also
 * ends it, with no local change.
 */
using System.Collections.Generic;
using UnityEngine;

public class RpcBuyitem : RpcBuyitemBase
{
    private GoodsInfoData _goods;
    private int num;
    private bool showAwardWindow;

    /// <summary>
    /// Goods, count and the award-window flag are kept because resultHandler needs them once the
    /// reply arrives.
    /// </summary>
    public RpcBuyitem(GoodsInfoData goods, int number, int adventureId = 0, bool showAwardWindow = true) :
        base(goods.id, number, adventureId)
    {
        _goods = goods;
        num = number;
        this.showAwardWindow = showAwardWindow;
    }

    private enum errType
    {
        /// <summary>
        /// Reply code for a store limit already reached; it is handled before the general error
        /// check and shows its own message.
        /// </summary>
        LIMIT_OVER = 10
    }

    public override void resultHandler()
    {
        if (getInfoData.ret == (int) errType.LIMIT_OVER)
        {
            Profile.Instance.SetLimitStoreMax(_goods);
            PopUpUI.Show(Localization.Get("storeHasOver"));
            // ret is reset to 0 and handling returns here, so base.resultHandler does not run on
            // this path.
            ret = 0;
            return;
        }
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }
        List<UserItemData> userItemlist = Data.CreateList<UserItemData>(getInfoData.userItem);
        // No returned items means nothing to apply; return before the cost, counters and VIP
        // points are touched.
        if (userItemlist.Count <= 0)
        {
            return;
        }
        _goods.GetCost(num).GetAward();
        if (_goods.id == 1002)
        {
            Profile.Instance.userRefreshHero.single = 1;
        }
        else if (_goods.id == 1003)
        {
            Profile.Instance.userRefreshHero.combos++;
        }
        Profile.Instance.UpdateStoreUserData(_goods, num);
        // VIP points are price times count, e.g. price 60 bought 3 times adds 180.
        if (UserItemDataBase.USER_CASH == _goods.itemId || UserItemDataBase.USER_GROW == _goods.itemId)
        {
            Profile.Instance.user.AddVipPoint(_goods.price*num);
        }
        if (showAwardWindow)
        {
            // Chests bought while the store window is open show their contents in ShopAwardUI;
            // other items go through getAward, whose second argument follows showAwardWindow.
            if (_goods.itemType == UserItemDataBase.CATEGORY_CHEST && StoreUI.instance)
            {
                UIManager.Open<ShopAwardUI>().InitData(userItemlist, _goods);
            }
            else
            {
                Profile.Instance.getAward(userItemlist, true);
            }
        }
        else
        {
            Profile.Instance.getAward(userItemlist, false);
        }

        base.resultHandler();
        if (MysteryStoreItemUI.instance != null)
        {
            MysteryStoreItemUI.instance.SetSellOutStatus();
            MysteryStoreItemUI.instance.GetCost();
            UIManager.Close<MysteryStoreItemUI>();
            // When every mystery item is sold out, the store starts its free-refresh coroutine
            // instead of redrawing the current list.
            if (MysteryStoreUI.instance != null)
            {
                if (!MysteryStoreUI.instance.CheckIsAllSellOut())
                    MysteryStoreUI.instance.updateData();
                else
                    MysteryStoreUI.instance.StartCoroutine(MysteryStoreUI.instance.RefreshUserMysteryFree());
            }
        }
        if (AnotherActivityUI.instance != null)
        {
            AnotherActivityUI.instance.RemoveAdventureAndRefresh();
        }
        if (BossShopListUI.instance != null)
        {
            BossShopListUI.instance.refreshMoney();
        }
        if (BossUI.instance != null)
        {
            BossUI.instance.refresh();
        }
        if (VipUI.instance)
        {
            VipUI.instance.RefreshStaticData();
        }

        if(VipTeamUI.instance != null)
        {
            VipTeamUI.instance.RefreshCountTag();
        }
    }
}
