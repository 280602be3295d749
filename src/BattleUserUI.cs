/*
 * Shows a player's name, VIP level and team level. Initialite finds the three child widgets, and
 * OnDataChange fills them from the bound UserData.
 */
using UnityEngine;

public class BattleUserUI : UITemplate
{
    private TeamlevelRender mLevel;
    private UILabel mName;
    private UISprite mVip;
    protected override void Initialite()
    {
        base.Initialite();
        mName = ObjectUtil.Find<UILabel>("Name/NameLabel", transform);
        mVip = ObjectUtil.Find<UISprite>("Vip/VipBkg",transform);
        mLevel = ObjectUtil.Find<TeamlevelRender>("Level", transform);
    }
    protected override void OnDataChange(object data)
    {
        base.OnDataChange(data);
        var da = data as UserData;
        mName.text = da.name;
        Profile.SetVipLevelInfo(mVip, da.vipLevel);
        mLevel.SetTeamLevel(da.godshipLevel);
    }
}
