/*
 * Shows one discounted goods offer tied to the current adventure in AnotherActivityUI and lets the
 * player buy it. Initialite finds the buy button and name label, and then updateData looks up the
 * goods by the adventure's conditionVar1, fills the item slot, price labels and name, and starts
 * the countdown. FixedUpdate then counts the remaining seconds down locally on each physics step.
 * A click on the buy button checks the price through Profile before starting the buy request for
 * one unit under the current adventure id.
 */
using UnityEngine;

public class BargainGoodsUI : BaseBargainGoodsUI
{
    private GoodsInfoData goodsInfo;

    /// <summary>
    /// Set in Initialite and cleared in Terminate, so it is non-null only while this panel is
    /// alive.
    /// </summary>
    public static BargainGoodsUI instance;

    public UIZoomButton buybutton;
    public UILabel itemname;
    /// <summary>
    /// Seconds left before the adventure expires, counted down in FixedUpdate; a float so
    /// fractional physics steps add up.
    /// </summary>
    private float leftTime;
    private int createTime;
    private int limitTime;
    private TipsHandler tipsHandler;

    protected override void Initialite()
    {
        base.Initialite();

        instance = this;

        buybutton = ObjectUtil.Find<UIZoomButton>("GameObject/btnGet", transform);
        // The name label sits under the item slot's transform, not under the panel's own.
        itemname = ObjectUtil.Find<UILabel>("ItemName", itemInfo.GetComponent<Transform>());

        tipsHandler = itemInfo.gameObject.GetComponent<TipsHandler>();

        UIEventListener.Get(buybutton.gameObject).onClick = ButtonClickHandler;
    }

    protected override void Terminate()
    {
        base.Terminate();

        instance = null;
    }

    /// <summary>
    /// 从物品库中获得该物品信息
    /// </summary>
    private void GetGoodsInfo()
    {
        int id = AnotherActivityUI.instance.currAdData.conditionVar1;
        goodsInfo = StaticData.Instance.GoodsInfoDataDictionary[id];
    }

    public void updateData()
    {
        GetGoodsInfo();
        itemInfo.data = goodsInfo;
        leftTime = getLeftTime();
        SetBuyBtn();
        SetName();
    }

    //设置购买的价格
    private void SetBuyBtn()
    {
        // buyType is 1-based, hence the -1: buyType 1 picks BuyTypeImg[0].
        buyIcon.spriteName = GoodsInfoData.BuyTypeImg[goodsInfo.buyType - 1];
        // price is what is actually charged and fills the real cost label; regularPrice goes to
        // the discount label.
        real_Cost.text = goodsInfo.price.ToString();
        discount_Cost.text = goodsInfo.regularPrice.ToString();
    }

    private void SetName()
    {
        UserItemData userItemData = UserItemData.CreateFrom(goodsInfo.itemType, goodsInfo.itemId, goodsInfo.itemNum);
        if (tipsHandler != null)
        {
            tipsHandler.SetTypeBaseOnUserItem(userItemData);
        }

        itemname.text = userItemData.GetName();
    }

    protected override void ButtonClickHandler(GameObject go)
    {
        base.ButtonClickHandler(go);

        if (go == buybutton.gameObject)
        {
            // The purchase starts only when CheckPrice accepts this price for the buy type;
            // otherwise the click does nothing more here.
            if (Profile.Instance.CheckPrice(UserItemDataBase.CATEGORY_USER, goodsInfo.buyType, goodsInfo.price, false))
            {
                // Buys exactly one unit, credited to the current adventure's id.
                StartCoroutine(BuyGoods(goodsInfo, 1, AnotherActivityUI.instance.currAdinfo.id));
            }
        }
    }

    private System.Collections.IEnumerator BuyGoods(GoodsInfoData goods, int num, int adventureId)
    {
        yield return CoroutineUtil.Instance.StartCoroutine(new RpcBuyitem(goods, num, adventureId, true).GetRequestEnum());
    }

    private int getLeftTime()
    {
        createTime = AnotherActivityUI.instance.currAdinfo.createTime;
        limitTime = AnotherActivityUI.instance.currAdData.limitTime;
        // Expiry is creation time plus the limit, minus now: created at 1000 with limit 600 and
        // now 1300 gives 300 seconds. The result is negative once expired.
        return createTime + limitTime - TimeUtil.GetNowInt();
    }
    void FixedUpdate()
    {
        // Once leftTime reaches zero or below, updates stop and the label keeps the last value
        // shown.
        if (leftTime > 0)
        {
            leftTime -= Time.fixedDeltaTime;
            // Rounded to whole seconds for display, so 12.6 shows as 13.
            timeValue.text = TimeUtil.FormatTime(Mathf.RoundToInt(leftTime));
        }
    }
}
