/*
 * Shows a recruit offer from the current adventure that is either free or paid, depending on the
 * price of the goods looked up through the adventure's conditionVar1. updateData loads the goods,
 * picks which button group, title and label are visible, and starts a countdown that FixedUpdate
 * decrements locally. Both get buttons start the same one-unit purchase on Main's coroutine
 * runner. The price check runs inside that coroutine, before the request is sent.
 */
using UnityEngine;

public class FreeRecruitUI : BaseFreeRecruitUI
{
    public static FreeRecruitUI instance;
    private GoodsInfoData goodsInfo;

    /// <summary>
    /// Seconds left before the adventure expires, counted down in FixedUpdate.
    /// </summary>
    private float leftTime;
    private int createTime;
    private int limitTime;

    protected override void Initialite()
    {
        base.Initialite();

        instance = this;
    }

    protected override void Terminate()
    {
        base.Terminate();

        instance = null;
    }

    protected override void ButtonClickHandler(GameObject go)
    {
        base.ButtonClickHandler(go);
        if (go == btnGet.gameObject)
        {
            // Runs on Main.instance rather than on this component, so the request keeps going even
            // if this panel is disabled or destroyed.
            Main.instance.StartCoroutine(BuyGoods(goodsInfo, 1, AnotherActivityUI.instance.currAdinfo.id));
        }
        else if (go == btnGet1.gameObject)
        {
            // The free button sends the same request; a price of 0 is what makes it free.
            Main.instance.StartCoroutine(BuyGoods(goodsInfo, 1, AnotherActivityUI.instance.currAdinfo.id));
        }
    }

    //从物品库中获得该物品信息
    private void GetGoodsInfo()
    {
        int id = AnotherActivityUI.instance.currAdData.conditionVar1;
        goodsInfo = StaticData.Instance.GoodsInfoDataDictionary[id];
    }

    //初始化物品信息
    private void initUI()
    {
        itemPic.mainTexture = Util.GetIconTexture(goodsInfo.icon, false);
        itemDes.text = Util.TranslateWildcard(goodsInfo.desc);

        //默认为免费（真），还是金币（假）
        if (goodsInfo.price == 0)
        {
            ChooseUI(true);
        }
        else
        {
            ChooseUI(false);
        }
    }

    public void updateData()
    {
        GetGoodsInfo();

        initUI();

        leftTime = getLeftTime();
    }

    private System.Collections.IEnumerator BuyGoods(GoodsInfoData goods, int num, int adventureId)
    {
        // The price check guards only the yield, so when it fails the coroutine ends without
        // sending a request. For a free item, CheckPrice receives a price of 0.
        if (Profile.Instance.CheckPrice(UserItemDataBase.CATEGORY_USER, goods.buyType, goods.price, false))
        yield return Main.instance.StartCoroutine(new RpcBuyitem(goods, num, adventureId, true).GetRequestEnum());
    }

    //隐藏面板的一部分
    private void ChooseUI(bool isFreeRecruit)
    {
        if (isFreeRecruit)
        {
            // Toggling each button's parent shows or hides the whole group around that button.
            btnGet.GetComponent<Transform>().parent.gameObject.SetActive(false);
            btnGet1.GetComponent<Transform>().parent.gameObject.SetActive(true);
            // The shared activity title is changed from here, so it reflects which layout is
            // showing.
            AnotherActivityUI.instance.titleName.text = Localization.Get("trainHeroQiyu_title1");
            label1.text = Localization.Get("FreeRecruitUI_free");
        }
        else
        {
            btnGet.GetComponent<Transform>().parent.gameObject.SetActive(true);
            btnGet1.GetComponent<Transform>().parent.gameObject.SetActive(false);
            AnotherActivityUI.instance.titleName.text = Localization.Get("trainHeroQiyu_title2");
            label1.text = Localization.Get("FreeRecruitUI_gold");

            //购买价格部分
            buyIcon.spriteName = GoodsInfoData.BuyTypeImg[goodsInfo.buyType - 1];
            real_Cost.text = goodsInfo.price.ToString();
        }
    }

    void FixedUpdate()
    {
        // Subtracting the fixed step keeps the countdown in step with physics time instead of
        // rechecking the clock.
        if (leftTime > 0)
        {
            leftTime -= Time.fixedDeltaTime;
            timeValue.text = TimeUtil.FormatTime(Mathf.RoundToInt(leftTime));
        }
    }

    private int getLeftTime()
    {
        createTime = AnotherActivityUI.instance.currAdinfo.createTime;
        limitTime = AnotherActivityUI.instance.currAdData.limitTime;
        // Created at 500 with limit 3600 and now 2000 gives 2100 seconds; the result is negative
        // once expired, which leaves FixedUpdate idle.
        return createTime + limitTime - TimeUtil.GetNowInt();
    }
}
