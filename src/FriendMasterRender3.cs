/*
 * Renders one share reward in the master's send list. It shows the award icon with a tap tip, the
 * recharge requirement and progress, and whether the reward can be sent or has already been sent.
 * OnDataChange derives hasSend and canSend from Profile.Instance.userMaster, and
 * ButtonClickHandler relies on those flags, so clicks only act correctly once data has been
 * assigned. A valid click opens FriendMasterSendPop with this share.
 */
using UnityEngine;
using System;

public class FriendMasterRender3 : UITemplate
{
    public ItemRender itemRender;
    public UILabel nameLabel;
    public UILabel numLabel;
    public UILabel limitLabel;
    public UIZoomButton btnSend;
    public UIEventListener btnListener;
    public UISprite spBlackBg;
    public UISprite sendSprite;
    private Transform bgNormal;
    private Transform bgRewarding;

    public bool hasSend;
    /// <summary>
    /// True when the master's totalRecharge divided by 10 reaches the share's recharge value; set
    /// in OnDataChange.
    /// </summary>
    public bool canSend;

    protected override void Initialite()
    {
        base.Initialite();
        sendSprite = ObjectUtil.Find("SendSprite", transform).GetComponent<UISprite>();
        spBlackBg = ObjectUtil.Find("SpBlackBg", transform).GetComponent<UISprite>();
        itemRender = ObjectUtil.Find("AwardInfo", transform).GetComponent<ItemRender>();
        nameLabel = ObjectUtil.Find("NameLabel", transform).GetComponent<UILabel>();
        numLabel = ObjectUtil.Find("NumLabel", transform).GetComponent<UILabel>();
        limitLabel = ObjectUtil.Find("LimitLabel", transform).GetComponent<UILabel>();
        btnSend = ObjectUtil.Find("BtnSend", transform).GetComponent<UIZoomButton>();
        btnListener = UIEventListener.Get(btnSend.gameObject);
        btnListener.onClick = ButtonClickHandler;
        bgNormal = ObjectUtil.Find("spBg", transform).GetComponent<Transform>();
        bgRewarding = ObjectUtil.Find("spBg_Rewarding", transform).GetComponent<Transform>();
    }
    protected override void ButtonClickHandler(GameObject go)
    {
        base.ButtonClickHandler(go);
        // Checks run in order: first no slaves, then an unmet threshold. Only when both pass does
        // the send popup open.
        if (Profile.Instance.userSlave.Count == 0)
        {
            UIManager.Open<PopUpUI>().SetPopUI(1,Localization.Get("friend_master_slave_null"),null,null, null, null);
            return;
        }
        if (!canSend)
        {
            PopUpUI.Show(Localization.Get("friend_master_slave_nosend"));
            return;
        }
        ShareInfoData d = data as ShareInfoData;
        FriendMasterSendPop sendPop = UIManager.Open<FriendMasterSendPop>();
        sendPop.setData(d);
    }
    protected override void OnDataChange(object data)
    {
        base.OnDataChange(data);
        ShareInfoData shareInfo = this.data as ShareInfoData;


        TipsHandler tipHandler = itemRender.gameObject.GetComponent<TipsHandler>();

        // The TipsHandler doubles as a marker, so the clickable, the collider and the tip handler
        // are added only once even when the render is reused for new data.
        if (tipHandler == null)
        {
            tipHandler = itemRender.gameObject.AddComponent<TipsHandler>();

            itemRender.gameObject.AddComponent<UIClickable>();

            BoxCollider box = itemRender.gameObject.AddComponent<BoxCollider>();
            Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(itemRender.gameObject.transform, true);
            box.size = bounds.size;

        }

        tipHandler.SetTypeBaseOnUserItem(shareInfo.GetAward());
        itemRender.data = shareInfo.GetAward();
        itemRender.alwaysShowNum = false;

        nameLabel.text = string.Format(Localization.Get("friendUI_master_charge"), shareInfo.recharge);
        limitLabel.text = shareInfo.GetNumber().ToString();
        hasSend = Profile.Instance.userMaster.hasSendIds.IndexOf(shareInfo.id) >= 0;
        // Example: totalRecharge 250 against recharge 30 gives 25, so canSend is false and the
        // label reads (25[-]/30) in yellow. At 300 or more it reads (30[-]/30) in green, never
        // showing more than the requirement.
        canSend = Profile.Instance.userMaster.totalRecharge / 10 >= shareInfo.recharge;
        string s = canSend ? shareInfo.recharge.ToString() : (Profile.Instance.userMaster.totalRecharge / 10).ToString();
        numLabel.text = "(" + s + "[-]/" + shareInfo.recharge.ToString() + ")";
        numLabel.color = canSend ? Color.green : new Color(254f/255f, 214f/255f, 112f/255f);
        spBlackBg.gameObject.SetActive(hasSend);
        sendSprite.gameObject.SetActive(hasSend);
        // Exactly one background is active; the highlighted one shows only when the share is
        // eligible and unsent.
        bgNormal.gameObject.SetActive(hasSend||!canSend);
        bgRewarding.gameObject.SetActive(canSend && !hasSend);
        btnSend.gameObject.SetActive(!hasSend);
    }

}
