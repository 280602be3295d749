/*
 * Loads recommended friends and stamps the static applyLastModify with the current time. It then
 * opens FriendUI, or refreshes its recommendation list if it is already open.
 */
using UnityEngine;

public class RpcGetrecomfriend : RpcGetrecomfriendBase
{
    public RpcGetrecomfriend()
    {
    }

    /// <summary>
    /// Static, so the time of the last successful load is kept across requests.
    /// </summary>
    public static int applyLastModify = 0;

    public override void resultHandler()
    {
        if (ShowErrMessage(getInfoData.ret, getInfoData.retmsg))
        {
            return;
        }
        applyLastModify = TimeUtil.GetNowInt();
        Profile.Instance.userRecommendFriendData = Data.CreateList<UserFriendRequestData>(getInfoData.userFriendRequest);

        base.resultHandler();
        if (UIManager.Get<FriendUI>() == null)
        {
            UIManager.Open<FriendUI>();
        }
        else
        {
            FriendUI.instance.SetRecommendFriensListData(Profile.Instance.userRecommendFriendData);
        }
    }
}
