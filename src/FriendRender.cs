/*
 * Shows a friend-like entry from any IFriend: icon, VIP badge, team level tags, name and, when the
 * prefab has one, a recharge line. Data that is not an IFriend leaves the current display
 * unchanged, and the same template also serves slave rows in FriendMasterSendRender.
 */
using UnityEngine;

public class FriendRender : UITemplate
{
    public FriendIcon friendIcon;
    public UISprite vipBkg;
    public UILabel name;
    public UIRichText chargeLabel;

    public UISprite levelBkg;
    public UISprite levelTag0;
    public UISprite levelTag1;
    public UISprite levelTag2;

    protected override void Initialite()
    {
        base.Initialite();
        friendIcon = ObjectUtil.Find("FriendIcon", transform).GetComponent<FriendIcon>();
        vipBkg = ObjectUtil.Find("Vip/Bkg", transform).GetComponent<UISprite>();
        name = ObjectUtil.Find("NameLabel", transform).GetComponent<UILabel>();
        chargeLabel = ObjectUtil.Find("ChargeLabel", transform).GetComponent<UIRichText>();

        levelBkg = ObjectUtil.Find<UISprite>("Level/LevelBkg", transform);
        levelTag0 = ObjectUtil.Find<UISprite>("Level/levelTag0", transform);
        levelTag1 = ObjectUtil.Find<UISprite>("Level/levelTag1", transform);
        levelTag2 = ObjectUtil.Find<UISprite>("Level/levelTag2", transform);
    }

    protected override void OnDataChange(object data)
    {
        base.OnDataChange(data);
        if (this.data is IFriend)
        {
            IFriend friend = this.data as IFriend;
            friendIcon.data = friend;
            Profile.SetVipLevelInfo(vipBkg, friend.GetVip());
            Profile.SetTeamLevelInfo(levelTag0, levelTag1, levelTag2, levelBkg, friend.GetLevel());
            name.text = friend.GetName().ToString();

            // Unity's object-to-bool conversion skips this block when the prefab has no
            // ChargeLabel child.
            if (chargeLabel)
            {

                // Recharge is divided by 10 as a float and truncated: 257 gives 25.7 and shows 25.
                chargeLabel.text = Util.TranslateWildcard(string.Format(Localization.Get("friendUI_master_SenderLabel"), (int)(friend.GetRecharge() / (float)10)));
                UISprite vipLabel = chargeLabel.GetComponentInChildren<UISprite>();

            }
        }
    }
}
