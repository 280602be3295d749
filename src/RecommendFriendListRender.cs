/*
 * Renders one recommended player and lets the user send that player a friend request or open their
 * profile. OnDataChange fills the widgets from a UserFriendRequestData and stores userID, which
 * both buttons use. Before sending, the invite checks the current friend list. If the player is
 * already a friend, it shows a popup, removes them from the recommendation list and, when the
 * friend panel is open, redraws it. A full friend list stops the invite with a popup; otherwise a
 * request RPC is sent with the user id and the shown name.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 好友推荐单挑数据的渲染脚本.
/// </summary>
public class RecommendFriendListRender : UITemplate
{
    public UIZoomButton btnInvite;
    public UIZoomButton iconBtn;
    public UITexture icon;
    public UISprite vipBkg;
    public UILabel nameLabel;

    public UISprite levelBkg;    // 圣堂等级背景图片
    public UISprite levelTag0;    // 等级图标0
    public UISprite levelTag1;    // 等级图标1
    public UISprite levelTag2;    // 等级图标2

    private int userID;

    protected override void Initialite()
    {
        base.Initialite();
        btnInvite = ObjectUtil.Find("BtnInvite", transform).GetComponent<UIZoomButton>();
        iconBtn = ObjectUtil.Find("FriendIcon", transform).GetComponent<UIZoomButton>();
        icon = ObjectUtil.Find("FriendIcon/Icon", transform).GetComponent<UITexture>();
        vipBkg = ObjectUtil.Find("Vip/Bkg", transform).GetComponent<UISprite>();
        nameLabel = ObjectUtil.Find("NameLabel", transform).GetComponent<UILabel>();
        levelBkg = ObjectUtil.Find<UISprite>("Level/LevelBkg", transform);
        levelTag0 = ObjectUtil.Find<UISprite>("Level/levelTag0", transform);
        levelTag1 = ObjectUtil.Find<UISprite>("Level/levelTag1", transform);
        levelTag2 = ObjectUtil.Find<UISprite>("Level/levelTag2", transform);
        UIEventListener.Get(btnInvite.gameObject).onClick = ButtonClickHandler;
        UIEventListener.Get(iconBtn.gameObject).onClick = ButtonClickHandler;
    }

    protected override void ButtonClickHandler(GameObject gameObj)
    {
        if (btnInvite.gameObject == gameObj)
        {
            // Matches by id against the current friends, so a recommendation for an existing
            // friend is shown as already friends instead of being sent.
            foreach (UserFriendData userFData in Profile.Instance.userFriendData)
            {
                if (userID == userFData.id)
                {
                    UIManager.Open<PopUpUI>();
                    PopUpUI mainTaskUI = UIManager.Get<PopUpUI>();
                    mainTaskUI.SetPopUI(1, Localization.Get("friendUI_youWereFriends"));

                    // The popup is opened before the row's data is removed, and the method returns
                    // without any RPC.
                    removeRecomandData();

                    return;
                }
            }
            // Checked only after the existing-friend test, so an existing friend never gets the
            // full-list message.
            if (Profile.Instance.userFriendData.Count >= UserFriendDataBase.MAX_NUM)
            {
                UIManager.Open<PopUpUI>().SetPopUI(1, string.Format(Localization.Get("friendUI_overFlow"), UserFriendDataBase.MAX_NUM));
                return;
            }

            StartCoroutine(RpcRequestFriend());
        }
        else if (iconBtn.gameObject == gameObj)
        {
            Profile.Instance.visitFriend(userID, nameLabel.text);
        }
    }

    /// <summary>
    /// Removes this row's data object from the shared recommendation list, then, if FriendUI has an
    /// open instance, gives it the updated list to rebuild its rows.
    /// </summary>
    private void removeRecomandData()
    {
        UserFriendRequestData data = this.data as UserFriendRequestData;

        // 处理删除推荐好友数据
        if (Profile.Instance.userRecommendFriendData.Contains(data))
        {
            Profile.Instance.userRecommendFriendData.Remove(data);
        }

        // 更新ui
        if (FriendUI.instance)
        {
            FriendUI.instance.SetRecommendFriensListData(Profile.Instance.userRecommendFriendData);
        }
    }

    protected override void OnDataChange(object objData)
    {
        // Passes the stored data to the base class while the widgets are filled from objData.
        base.OnDataChange(data);
        UserFriendRequestData item = objData as UserFriendRequestData;
        if (StaticData.Instance.HeroInfoDataDictionary.ContainsKey(item.heroId))
        {
            icon.mainTexture = Util.GetIconTexture(StaticData.Instance.HeroInfoDataDictionary[item.heroId].GetIcon());
        }

        Profile.SetVipLevelInfo(vipBkg, item.GetVip());
        nameLabel.text = item.name;
        Profile.SetTeamLevelInfo(levelTag0, levelTag1, levelTag2, levelBkg, item.godshipLevel);

        userID = item.id;

    }

    private IEnumerator RpcRequestFriend()
    {

        // The name sent is the one currently shown in the label.
        RpcRequestfriend rpc = new RpcRequestfriend(userID, nameLabel.text);
        Debug.Log("RpcRequestFriend this.userID = " + userID);
        yield return CoroutineUtil.Instance.StartCoroutine(rpc.GetRequestEnum());
    }
}
