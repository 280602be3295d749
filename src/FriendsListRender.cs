/*
 * Renders one row of the friend list: it finds its child widgets by path, fills them from a
 * UserFriendData in OnDataChange, and routes clicks on the heart and the avatar through
 * ButtonClickHandler. The heart sends friendship to that friend through an RPC coroutine, then
 * marks the row as just sent. setHeartState swaps the heart for a cooldown label while the
 * friend's send interval is still running. nFriendID is copied from the data on every data change
 * and is used by both buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 好友列表单挑数据的渲染脚本.
/// </summary>
public class FriendsListRender : UITemplate
{
    public UITexture icon;
    public UIZoomButton heart;
    public UIZoomButton iconBtn;
    public UILabel nameLabel;    // 好友名称
    public Transform timePanel;    // 发送时间模块
    public UILabel timeLabel;    // 发送时间
    public int nFriendID;
    public UISprite blackBg;
    public UISprite levelBkg;    // 圣堂等级背景图片
    public UISprite levelTag0;    // 等级图标0
    public UISprite levelTag1;    // 等级图标1
    public UISprite levelTag2;    // 等级图标2
    public UISprite vipBkg;

    protected override void Initialite()
    {
        // The base class is initialised before the lookups so the row's own setup runs on top of
        // it.
        base.Initialite();

        icon = ObjectUtil.Find("FriendIcon/Icon", transform).GetComponent<UITexture>();
        heart = ObjectUtil.Find("Heart", transform).GetComponent<UIZoomButton>();
        iconBtn = ObjectUtil.Find("FriendIcon", transform).GetComponent<UIZoomButton>();
        nameLabel = ObjectUtil.Find("NameLabel", transform).GetComponent<UILabel>();
        timePanel = ObjectUtil.Find("Time", transform).GetComponent<Transform>();
        timeLabel = ObjectUtil.Find("Time/TimeLabel", transform).GetComponent<UILabel>();
        blackBg = ObjectUtil.Find("Time/BG", transform).GetComponent<UISprite>();
        vipBkg = ObjectUtil.Find("Vip/Bkg", transform).GetComponent<UISprite>();
        levelBkg = ObjectUtil.Find<UISprite>("Level/LevelBkg", transform);
        levelTag0 = ObjectUtil.Find<UISprite>("Level/levelTag0", transform);
        levelTag1 = ObjectUtil.Find<UISprite>("Level/levelTag1", transform);
        levelTag2 = ObjectUtil.Find<UISprite>("Level/levelTag2", transform);

        // Both buttons share one handler, which tells them apart by comparing the clicked
        // GameObject.
        UIEventListener.Get(heart.gameObject).onClick = ButtonClickHandler;
        UIEventListener.Get(iconBtn.gameObject).onClick = ButtonClickHandler;
    }


    protected override void ButtonClickHandler(GameObject gameObj)
    {
        if (heart.gameObject == gameObj)
        {
            StartCoroutine(RpcSendFriendShip());

            // The achievement is counted as soon as the heart is clicked, without waiting for the
            // RPC reply.
            AchievementManager.Instance.UpdateAchievement(AchieveSubType.GiveFriendShip, 1, 0);
        }
        else if (iconBtn.gameObject == gameObj)
        {
            // Uses the name from the label, so it is the name shown by the row's last data change.
            Profile.Instance.visitFriend(nFriendID, nameLabel.text);
        }
    }

    private IEnumerator RpcSendFriendShip()
    {
        // Taken before the request: its reply re-sorts FriendUI's list, after which this row may
        // show another friend.
        UserFriendData _data = data as UserFriendData;
        RpcSendfriendship rpc = new RpcSendfriendship(
            nFriendID.ToString(), false);

        yield return CoroutineUtil.Instance.StartCoroutine(rpc.GetRequestEnum());

        // Sets the send time to one second ago, so setHeartState works out cd as
        // FRIENDSHIP_INTERVAL minus 1 and shows the cooldown.
        _data.friendShipTime = TimeUtil.GetNowInt() - 1;
        // Redraws the heart from whatever data the row holds when the reply comes back.
        setHeartState(data as UserFriendData);
    }

    protected override void OnDataChange(object objData)
    {
        base.OnDataChange(data);
        UserFriendData item = objData as UserFriendData;

        // With an unknown heroId the icon is left unchanged, so a reused row keeps its previous
        // texture.
        if (StaticData.Instance.HeroInfoDataDictionary.ContainsKey(item.heroId))
        {
            icon.mainTexture = Util.GetIconTexture(StaticData.Instance.HeroInfoDataDictionary[item.heroId].GetIcon());
        }

        Profile.SetVipLevelInfo(vipBkg, item.vipLevel);
        Profile.SetTeamLevelInfo(levelTag0, levelTag1, levelTag2, levelBkg, item.godshipLevel);

        nameLabel.text = item.name;
        nFriendID = item.id;
        setHeartState(item);
    }

    private void setHeartState(UserFriendData friendData)
    {
        // Seconds left before another send: the interval, plus the last send time, minus now.
        int cd = UserFriendDataBase.FRIENDSHIP_INTERVAL + friendData.friendShipTime - TimeUtil.GetNowInt();
        if (cd > 0)
        {
            timePanel.gameObject.SetActive(true);
            // Shows whole hours left, rounded up by adding 1. cd 1 shows 1, cd 3600 shows 2, and
            // cd 7200 shows 3.
            timeLabel.text = ((int)(cd / 3600) + 1).ToString();
            heart.gameObject.SetActive(false);
        }
        else
        {
            timePanel.gameObject.SetActive(false);
            heart.gameObject.SetActive(true);
        }
    }

}
