/*
 * Renders one incoming friend request: Initialite finds child widgets and connects the accept,
 * refuse and avatar buttons to ButtonClickHandler, and OnDataChange fills them from a
 * UserFriendRequestData. Accept and refuse send one RPC with a flag of 1 or 0. After an accept,
 * the friend boss information is refreshed. The avatar opens the requester's profile by the
 * nUserID stored on data change.
 */
using System.Collections;
using UnityEngine;
/// <summary>
/// 好友请求单挑数据的渲染脚本.
/// </summary>
public class MeetFriendListRender : UITemplate
{
    public UIZoomButton btnAgree;
    public UIZoomButton btnRefuse;
    public UIZoomButton iconBtn;
    public UITexture icon;
    public UILabel levelLabel;
    public UILabel nameLabel;
    public UISprite vipBkg;

    private int nUserID;

    public UISprite levelBkg;    // 圣堂等级背景图片
    public UISprite levelTag0;    // 等级图标0
    public UISprite levelTag1;    // 等级图标1
    public UISprite levelTag2;    // 等级图标2

    protected override void Initialite()
    {
        base.Initialite();
        btnAgree = ObjectUtil.Find("BtnAgree", transform).GetComponent<UIZoomButton>();
        btnRefuse = ObjectUtil.Find("BtnRefuse", transform).GetComponent<UIZoomButton>();
        iconBtn = ObjectUtil.Find("FriendIcon", transform).GetComponent<UIZoomButton>();
        icon = ObjectUtil.Find("FriendIcon/Icon", transform).GetComponent<UITexture>();
        vipBkg = ObjectUtil.Find("Vip/Bkg", transform).GetComponent<UISprite>();
        nameLabel = ObjectUtil.Find("NameLabel", transform).GetComponent<UILabel>();
        UIEventListener.Get(btnAgree.gameObject).onClick = ButtonClickHandler;
        UIEventListener.Get(btnRefuse.gameObject).onClick = ButtonClickHandler;
        UIEventListener.Get(iconBtn.gameObject).onClick = ButtonClickHandler;
        levelBkg = ObjectUtil.Find<UISprite>("Level/LevelBkg", transform);
        levelTag0 = ObjectUtil.Find<UISprite>("Level/levelTag0", transform);
        levelTag1 = ObjectUtil.Find<UISprite>("Level/levelTag1", transform);
        levelTag2 = ObjectUtil.Find<UISprite>("Level/levelTag2", transform);
    }

    protected override void ButtonClickHandler(GameObject gameObj)
    {
        if (btnAgree.gameObject == gameObj)
        {
            // A full friend list blocks the accept with a popup, and no RPC is sent.
            if (Profile.Instance.userFriendData.Count >= UserFriendDataBase.MAX_NUM)
            {
                PopUpUI.Show(string.Format(Localization.Get("friend_over_flow"), UserFriendDataBase.MAX_NUM));
                return;
            }

            StartCoroutine(RpcRequestApply(1));
        }
        else if (btnRefuse.gameObject == gameObj)
        {
            StartCoroutine(RpcRequestApply(0));
        }
        else if (iconBtn.gameObject == gameObj)
        {
            Profile.Instance.visitFriend(nUserID, nameLabel.text);
        }
    }

    protected override void OnDataChange(object objData)
    {
        // The base class is given the row's stored data rather than the argument, and the new item
        // is read from objData.
        base.OnDataChange(data);
        UserFriendRequestData item = objData as UserFriendRequestData;

        // With an unknown heroId the icon texture is left as it was.
        if (StaticData.Instance.HeroInfoDataDictionary.ContainsKey(item.heroId))
        {
            icon.mainTexture = Util.GetIconTexture(StaticData.Instance.HeroInfoDataDictionary[item.heroId].GetIcon());
        }
        Profile.SetVipLevelInfo(vipBkg, item.GetVip());
        Profile.SetTeamLevelInfo(levelTag0, levelTag1, levelTag2, levelBkg, item.godshipLevel);
        nameLabel.text = item.name;
        nUserID = item.id;
    }

    private IEnumerator RpcRequestApply(int nFlag)
    {
        // The request object itself is sent along with the flag, 1 for accept and 0 for refuse.
        RpcRequestapply rpc = new RpcRequestapply(data as UserFriendRequestData, nFlag);

        yield return CoroutineUtil.Instance.StartCoroutine(rpc.GetRequestEnum());

        // Only an accept refreshes the friend boss information, and only after the reply has
        // arrived.
        if (nFlag == 1)
        {
            yield return CoroutineUtil.Instance.StartCoroutine(Profile.Instance.RefreshFriendBossInfo());
        }
    }
}
