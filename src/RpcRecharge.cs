using System.Collections.Generic;

/// <summary>
/// Runs both halves of a purchase against the server. Without an order id, the reply supplies one
/// and the platform purchase is started through SDKCall. With an order id, the reply confirms
/// payment: returned items are granted, store data is updated, a finished order is dropped from the
/// pending purchases and VIP points are added. It then credits any cash increase the server reports
/// over the local balance and refreshes the VIP and store views.
/// </summary>
public class RpcRecharge : RpcRechargeBase {


    private GoodsInfoData chargeGoods;
    private string orderId;
    private bool showAward;
    public RpcRecharge(GoodsInfoData goods, string orderId, bool showAward = false) :
        base(goods.id, orderId.ToString())
    {
        this.chargeGoods = goods;
        this.orderId = orderId;
        this.showAward = showAward;
    }

	bool flag = true;
    public override void resultHandler()
    {
        base.resultHandler();
        UnityEngine.Debug.Log("#### RPCRecharge " + getInfoData.ret+" "+getInfoData.retmsg);
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }
        // An empty or null order id means the platform purchase has not been started yet.
        if (string.IsNullOrEmpty(orderId) || orderId == string.Empty)
        {
            SDKCall.instance.purchase(chargeGoods, getInfoData.orderId, 1, chargeGoods.price,chargeGoods.name);
        }
        else
        {
			UnityEngine.Debug.Log("@@@@ RPCRecharge " + getInfoData.ret+" "+getInfoData.retmsg);
            if (getInfoData.userItem.Count > 0)
            {
                List<UserItemData> tempUserAwards = Data.CreateList<UserItemData>(getInfoData.userItem);
                Profile.Instance.getAward(tempUserAwards, showAward);
				Profile.Instance.UpdateStoreUserData(chargeGoods,chargeGoods.itemNum);
				// The adventure entry is removed only when both the skill chest UI and the
				// activity UI are open, the goods has a non-zero purchase limit and no purchases
				// remain.
				if(SkillChestUI.instance!=null&&AnotherActivityUI.getLimitNum(chargeGoods)<=0&&chargeGoods.limitNum!=0&&AnotherActivityUI.instance!=null){
					AnotherActivityUI.instance.RemoveAdventureAndRefresh();
				}
            }
            // Status 1 marks the order as finished: its pending purchase record is dropped, and
            // cash or growth purchases add the price as VIP points.
            if (getInfoData.status == 1)
            {
                PurchaseItem pur = SDKCall.instance.getPurByOrder(orderId);
                if (pur != null)
                {
                    SDKCall.instance.purchases.Remove(pur);
                }
				if (UserItemDataBase.USER_CASH == chargeGoods.itemId || UserItemDataBase.USER_GROW == chargeGoods.itemId)
				{
					Profile.Instance.user.AddVipPoint(chargeGoods.price*1);
				}
            }


            // Stops here unless the server's cash exceeds the local value; e.g. server 150 and
            // local 100 continue, while server 100 and local 100 return.
            if (getInfoData.cash - Profile.Instance.user.cash <= 0) { return; }

            UserItemData tempUserAward = chargeGoods.GetItem(1);

            UnityEngine.Debug.Log("add before" + tempUserAward.itemNum);
            if (chargeGoods.id == 5001)
            {
                if (Profile.Instance.user.growFlag == 1)
                {
                    tempUserAward.itemNum = 0;
                }
                else
                {
                    tempUserAward.itemNum = 300;
                }
            }
            else
            {
                // Adding the goods id to buyFirst means this first-buy path is taken at most once
                // per goods id.
                if (!Profile.Instance.user.buyFirst.Contains(chargeGoods.id) && chargeGoods.isFirstBuySend())
                {
                    Profile.Instance.user.buyFirst.Add(chargeGoods.id);
                    tempUserAward.itemNum += chargeGoods.itemNum;
                }
            }
            // The amount finally credited is the server cash minus the local cash, 50 in the
            // example above, which brings the local balance up to the server's.
            tempUserAward.itemNum = getInfoData.cash - Profile.Instance.user.cash;

            UnityEngine.Debug.Log("add after" + tempUserAward.itemNum);

            Profile.Instance.getAward(tempUserAward);

			if (VipUI.instance) {
				VipUI.instance.RefreshUIData();
			}

			if(StoreUI.instance){
				StoreUI.instance.updateData();
			}
        }
    }

}
