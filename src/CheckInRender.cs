/*
 * Renders one day of the sign-in calendar and runs the claim flow for that day. Initialite looks
 * up the child widgets by path and wires the claim button. OnDataChange turns the row's
 * SigninInfoData state into which of the button, footer text and VIP tip are visible. A click
 * either offers a recharge popup, when a VIP-only second claim is above the player's VIP level, or
 * starts RpcGetSignaward on Main.instance. That coroutine sends the request, moves the row's state
 * forward, sets the profile's signFlag, waits for the award dialog to close, then grants the item
 * and refreshes the CheckInUI list.
 */
using UnityEngine;
using System.Collections;

public class CheckInRender : UITemplate
{
    public UISprite arrow;                  //右侧黄色箭头
    public UIRichText bottomTxt;           //鉴于还没有开始签到,不可领取奖励和已经签到成功两种情况下底部注释文字
    public UIZoomButton btnGet;             //领取按钮
    public UILabel btnTxt;                  //按钮上显示文字
    public ItemRender item;                //物品的ItemRender
    public UILabel txtTitle;                //每日消息的标题，例 第一天
    public UILabel vipDouble;               //vip双倍次数
    public Transform VIPDoubleObj;          //vip双倍次数物体节点
    public UIRichText vipDoubleTips;        //领取奖励双倍文字提示

    public UIEventListener btnGetEvt;       //getBtn添加事件后保存，防止事件累计并且无法移除
    /// <summary>
    /// Set for the whole run of RpcGetSignaward, so clicks that arrive while a claim is in flight
    /// or while its award dialog is open are ignored.
    /// </summary>
    private bool claiming;
    protected override void Initialite()
    {
        base.Initialite();
        arrow = ObjectUtil.Find("Arrow", transform).GetComponent<UISprite>();
        bottomTxt = ObjectUtil.Find("BottomTxt", transform).GetComponent<UIRichText>();
        btnGet = ObjectUtil.Find<UIZoomButton>("btnGet", transform);
        btnTxt = ObjectUtil.Find<UILabel>("btnGet/btnTxt", transform);
        item = ObjectUtil.Find<ItemRender>("Item", transform);
        txtTitle = ObjectUtil.Find<UILabel>("txtTitle", transform);
        vipDouble = ObjectUtil.Find<UILabel>("VIPDouble/VIPDoubleLabel", transform);
        VIPDoubleObj = ObjectUtil.Find<Transform>("VIPDouble", transform);
        vipDoubleTips = ObjectUtil.Find<UIRichText>("VipDoubleTips", transform);
        if (btnGet != null)
        {
            btnGetEvt = UIEventListener.Get(btnGet.gameObject);
            btnGetEvt.onClick = ButtonClickHandler;
        }
    }
    protected override void OnDataChange(object objData)
    {
        // The cast yields null for any other type, and the lines below would then throw, so
        // callers must pass a SigninInfoData.
        SigninInfoData tData = objData as SigninInfoData;
        item.data = tData.GetUserItemData();
        // The tooltip handler is attached only to days that cannot be claimed yet.
        if (tData.state == SIGNAWARDITEMSTATE.STATE_CANNOTRECEIEVE)
        {
            TipsHandler.CreateTipHander(item.frame.gameObject).SetTypeBaseOnUserItem(tData.GetUserItemData());
        }
        txtTitle.text = string.Format(Localization.Get("CheckInUI_RenderTitle"), tData.day);

        // vipLevel is the VIP level this day's double reward needs; 0 means the day has no double,
        // and the badge stays hidden.
        if (tData.vipLevel > 0)
        {
            VIPDoubleObj.gameObject.SetActive(true);
            vipDouble.text = string.Format(Localization.Get("signInUI_vipDouble"), tData.vipLevel.ToString());
        }
        else
            VIPDoubleObj.gameObject.SetActive(false);

        // Every state-dependent widget is hidden first, so a reused row keeps nothing from the
        // state it showed before; each branch below re-enables only what its state needs.
        btnGet.gameObject.SetActive(false);
        bottomTxt.gameObject.SetActive(false);
        vipDoubleTips.gameObject.SetActive(false);

        if (tData.state == SIGNAWARDITEMSTATE.STATE_CANRECEIEVE)
        {
            btnGet.gameObject.SetActive(true);
            btnTxt.text = Localization.Get("CheckInUI_AcceptAward");
        }
        else if (tData.state == SIGNAWARDITEMSTATE.STATE_ONCE)
        {
            btnGet.gameObject.SetActive(true);
            vipDoubleTips.gameObject.SetActive(true);
            vipDoubleTips.text = string.Format(Localization.Get("CheckInUI_vipDoubleTips"), tData.vipLevel);
            btnTxt.text = Localization.Get("CheckInUI_AcceptAwardAgain");
        }
        else if (tData.state == SIGNAWARDITEMSTATE.STATE_RECEIEVED)
        {
            bottomTxt.gameObject.SetActive(true);
            bottomTxt.text = Localization.Get("CheckInUI_BottomTxt1");
        }
        else if (tData.state == SIGNAWARDITEMSTATE.STATE_CANNOTRECEIEVE && tData.next)
        {
            bottomTxt.gameObject.SetActive(true);
            bottomTxt.text = Localization.Get("CheckInUI_BottomTxt2");
        }

        if (tData.last)
            arrow.gameObject.SetActive(false);

        // Flashing marks the two states that still have a claim pending.
        if (tData.state == SIGNAWARDITEMSTATE.STATE_ONCE || tData.state == SIGNAWARDITEMSTATE.STATE_CANRECEIEVE)
            item.ToggleFlash(true);
        else
            item.ToggleFlash(false);
    }
    protected override void ButtonClickHandler(GameObject go)
    {
        if (go == btnGet.gameObject && !claiming)
        {
            SigninInfoData tData = data as SigninInfoData;
            // In STATE_ONCE the normal reward has already been taken, and the doubled second claim
            // needs the player's VIP level to reach tData.vipLevel. If it falls short, a recharge
            // prompt opens instead; when vipLevel is 0, the click does nothing.
            if (tData.state == SIGNAWARDITEMSTATE.STATE_ONCE)
            {
                if (tData.vipLevel > Profile.Instance.user.vipLevel)
                {
                    //vip等级不够,打开专属充值的弹窗
                    UIManager.Open<PopUpUI>();
                    PopUpUI ui = null;
                    ui = UIManager.Get<PopUpUI>();
                    // PopUIChooseCallBack receives the player's choice from this popup.
                    ui.SetPopUI(2, string.Format(Localization.Get("signInUI_popUI_content"), tData.vipLevel, tData.vipLevel), null, null, PopUIChooseCallBack);
                    ui.SetBtnText(Localization.Get("signInUI_popUI_close"), Localization.Get("signInUI_popUI_pay"));
                    ui.SetBtnIcon(null, Const.BTN_ICON[0]);
                }
                else if (tData.vipLevel > 0)
                {
                    //具有VIP双倍奖励的领取资格,去领取吧		
                    Main.instance.StartCoroutine(RpcGetSignaward(tData));
                }
            }
            else if (tData.state == SIGNAWARDITEMSTATE.STATE_CANRECEIEVE)
            {
                Main.instance.StartCoroutine(RpcGetSignaward(tData));
            }
        }
    }
    public void PopUIChooseCallBack(GameObject obj, bool b)
    {
        // When b is true, the popup is closed and the store opens on its Diamond tab; when b is
        // false, nothing happens.
        if (b)
        {
            UIManager.Close<PopUpUI>();
            UIManager.Open<StoreUI>().currentSelectIndex = StoreType.Diamond;
        }
        else
        {
        }
    }
    IEnumerator RpcGetSignaward(SigninInfoData go)
    {
        claiming = true;
        RpcGetsignaward rpc = new RpcGetsignaward();
        // Waits for the request to finish before any state or UI is changed.
        yield return CoroutineUtil.Instance.StartCoroutine(rpc.GetRequestEnum());
        SigninInfoData _data = go;
        //可以领取奖励
        bool bDouble = false;
        // go is the same object the list and StaticData hold, so changing _data.state here also
        // changes the row's shared data.
        if (_data.state == SIGNAWARDITEMSTATE.STATE_CANRECEIEVE)
        {
            UIManager.Open<SignInAwardUI>();
            SignInAwardUI ui = UIManager.Get<SignInAwardUI>();

            // A first claim has three outcomes. If the day's VIP double is above the player's
            // level, the player gets a single reward, the state becomes ONCE, signFlag is set to
            // 1, and the button stays for a later second claim. If the player qualifies, the
            // reward is doubled at once, the state becomes RECEIVED, and signFlag is set to 2. If
            // there is no VIP double, the player gets a single reward, the state becomes RECEIVED,
            // and signFlag is set to 1.
            if (_data.vipLevel > 0)
            {
                if (_data.vipLevel > Profile.Instance.user.vipLevel)
                {
                    _data.state = SIGNAWARDITEMSTATE.STATE_ONCE;
                    ui.SetSignInAwardUIData(_data);
                    Profile.Instance.user.signFlag = 1; //标记领取了一次奖励

                    btnTxt.text = Localization.Get("CheckInUI_AcceptAwardAgain");
                    vipDoubleTips.gameObject.SetActive(true);
                }
                else
                {
                    //具有双倍
                    bDouble = true;
                    ui.SetSignInAwardUIData(_data, true);
                    _data.state = SIGNAWARDITEMSTATE.STATE_RECEIEVED;
                    Profile.Instance.user.signFlag = 2; //标记领取了双倍奖励

                    btnGet.gameObject.SetActive(false);
                    bottomTxt.text = Localization.Get("CheckInUI_BottomTxt1");
                }
            }
            else
            {
                ui.SetSignInAwardUIData(_data);
                _data.state = SIGNAWARDITEMSTATE.STATE_RECEIEVED;
                Profile.Instance.user.signFlag = 1; //标记领取了一次奖励
                btnGet.gameObject.SetActive(false);
                bottomTxt.text = Localization.Get("CheckInUI_BottomTxt1");
            }
        }
        else if (_data.state == SIGNAWARDITEMSTATE.STATE_ONCE && _data.vipLevel > 0 && _data.vipLevel <= Profile.Instance.user.vipLevel)
        {
            UIManager.Open<SignInAwardUI>();
            SignInAwardUI ui = UIManager.Get<SignInAwardUI>();
            _data.state = SIGNAWARDITEMSTATE.STATE_RECEIEVED;
            ui.SetSignInAwardUIData(_data);
            Profile.Instance.user.signFlag = 2; //标记领取了双倍奖励
            btnGet.gameObject.SetActive(false);
            vipDoubleTips.gameObject.SetActive(false);
            bottomTxt.text = Localization.Get("CheckInUI_BottomTxt1");
        }

        // _ui tests false once the dialog's object is destroyed, through Unity's overloaded null
        // check, and that ends the wait loop below.
        SignInAwardUI _ui = UIManager.Get<SignInAwardUI>();

        //等待对话框关闭 
        while (_ui)
        {
            yield return new WaitForEndOfFrame();
        }



        SigninInfoData iData = null;

        // The granted item is looked up by the profile's signId, not by this row's data; bDouble
        // doubles itemNum, so 50 becomes 100.
        if (StaticData.Instance.SignInfoDictionary.TryGetValue(Profile.Instance.user.signId, out iData) && iData != null)
        {
            Profile.Instance.getAward(iData.itemType, iData.itemId, bDouble ? iData.itemNum * 2 : iData.itemNum);
            HeroShowerUI.TryShow(false);
        }
        // claiming is cleared only after the grant, and then the whole list is told to update its
        // items.
        claiming = false;
        CheckInUI.instance.itemList.updateScrollListItems();

        // VipTeamUI may not be open, so its count tag is refreshed only when an instance exists.
        if (VipTeamUI.instance != null)
        {
            VipTeamUI.instance.RefreshCountTag();
        }
    }

}
