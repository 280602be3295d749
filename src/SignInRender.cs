/*
 * Draws one day's cell of the sign-in list from a SigninInfoData. It sets the item, an optional
 * VIP double badge, a claimed check mark, a flashing item frame and two background sprites, all
 * chosen from the entry's state and vipLevel. OnDataChange relies on the widgets that Initialite
 * finds by child path.
 */
using UnityEngine;

public class SignInRender : UITemplate {                                  // 在线奖励每日item组件

    public ItemRender item;                                 // 签到物品
    public UISprite bg1;                                    // 道具背景1
    public UISprite bg2;                                    // 道具背景2
    public UILabel vipDoubleLabel;                          // 双倍字
    public UISprite vipDoubleBG;                            // 双倍字背景
    public UISprite checkMark;                              // 领取完后的领取标记
    public UILabel starCountLabel;                          // 附加数量(姑且说是星星数)

    /// <summary>
    ///  初始化
    /// </summary>
    protected override void Initialite()
    {
        base.Initialite();
        item = ObjectUtil.Find<ItemRender>("Item", this.transform);
        bg1 = ObjectUtil.Find("bg1", this.transform).GetComponent<UISprite>();
        bg2 = ObjectUtil.Find("bg2", this.transform).GetComponent<UISprite>();
        vipDoubleLabel = ObjectUtil.Find("VIPDouble/VIPDoubleLabel", this.transform).GetComponent<UILabel>();
        vipDoubleBG = ObjectUtil.Find("VIPDouble/VIPDoubleBG", this.transform).GetComponent<UISprite>();
        checkMark =  ObjectUtil.Find("CheckMark", this.transform).GetComponent<UISprite>();
    }

    protected override void OnDataChange(object objData)
    {
        var data = objData as SigninInfoData;
        // The item is assigned first, so its frame exists for the tip handler and for the flash
        // toggle below.
        item.data = data.GetUserItemData();
        if (data.state == SIGNAWARDITEMSTATE.STATE_CANNOTRECEIEVE)
        {
            // Only locked future days get a tip handler on the item frame, and it is built from
            // the same item data.
            TipsHandler.CreateTipHander(item.frame.gameObject).SetTypeBaseOnUserItem(data.GetUserItemData());
        }
        // 设置双倍文字
        if (data.vipLevel > 0)
        {
            vipDoubleLabel.gameObject.SetActive(true);
            vipDoubleBG.gameObject.SetActive(true);
            // The localized format receives the entry's VIP level as its only argument.
            vipDoubleLabel.text = string.Format(Localization.Get("signInUI_vipDouble"), data.vipLevel.ToString());
        }
        else
        {
            vipDoubleLabel.gameObject.SetActive(false);
            vipDoubleBG.gameObject.SetActive(false);
        }
        // 领取完成打钩表示标识
        checkMark.gameObject.SetActive(data.state == SIGNAWARDITEMSTATE.STATE_RECEIEVED);
        // 道具是否跳动框标识
        item.ToggleFlash(data.state == SIGNAWARDITEMSTATE.STATE_ONCE || data.state == SIGNAWARDITEMSTATE.STATE_CANRECEIEVE);
        // 道具背景框
        bg1.spriteName = data.state == SIGNAWARDITEMSTATE.STATE_HASNOTARRIVED ? "GOD_qd_di_2" :
                         data.state == SIGNAWARDITEMSTATE.STATE_CANNOTRECEIEVE ? "GOD_qd_di_4" : "GOD_qd_di_1";
        // Example: STATE_ONCE gives the default bg1 sprite, a visible bg2 with its own sprite and
        // a flashing item. STATE_CANRECEIEVE shows bg2 with the other sprite. Every other state
        // hides bg2, although its sprite name is still set.
        bg2.gameObject.SetActive(data.state == SIGNAWARDITEMSTATE.STATE_ONCE || data.state == SIGNAWARDITEMSTATE.STATE_CANRECEIEVE);
        bg2.spriteName = data.state == SIGNAWARDITEMSTATE.STATE_ONCE ? "GOD_qd_di_3" : "GOD_qd_di_2";
    }

}
