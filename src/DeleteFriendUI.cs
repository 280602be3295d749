using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Picks friends to remove. Each row (DelFriendRender) checks or unchecks its friend's id in
/// ltDelFriendsID; the delete button removes all checked friends with one RpcDeletefriend, whose
/// reply refreshes FriendUI, which hands this screen the remaining friends.
/// </summary>
public class DeleteFriendUI : BaseDeleteFriendUI, IModal
{
    /// <summary>
    /// Set before base.Initialite, because rows read it in OnDataChange.
    /// </summary>
    public static DeleteFriendUI instance;

    /// <summary>
    /// Ids of the checked friends.
    /// </summary>
    public List<int> ltDelFriendsID = new List<int>();

    protected override void Initialite()
    {
        instance = this;
        base.Initialite();
    }

    protected override void Terminate()
    {
        base.Terminate();
        instance = null;
    }

    public void SetFriendListData(List<UserFriendData> friends)
    {
        friendsList.setData(friends, true);
    }

    protected override void ButtonClickHandler(GameObject gameObj)
    {
        if (gameObj == btnClose.gameObject)
        {
            UIManager.Close(this);
        }
        else if (gameObj == delBtn.gameObject)
        {
            if (ltDelFriendsID.Count == 0)
            {
                return;
            }
            // Ids are joined with '_', as RpcDeletefriend splits them.
            string ids = string.Join("_", ltDelFriendsID.ConvertAll(id => id.ToString()).ToArray());
            ltDelFriendsID.Clear();
            Main.instance.StartCoroutine(new RpcDeletefriend(ids).GetRequestEnum());
        }
        else if (gameObj == sortBtn.gameObject)
        {
            SortFriends();
        }
    }

    /// <summary>
    /// 0 sorts by star, 1 by level; the list opens in FriendUI's order.
    /// </summary>
    private int sortMode;

    /// <summary>
    /// The sort button switches between the two orders of the friend picker (FriendsListUI):
    /// star then level, or level then star, both descending. The label names the order the next
    /// click switches to.
    /// </summary>
    private void SortFriends()
    {
        sortMode = (sortMode == 0) ? 1 : 0;
        sortBtnLabel.text = Localization.Get((sortMode != 1) ? "btn_sort_level" : "btn_sort_star");
        List<UserFriendData> friends = friendsList.datas.ConvertAll(d => d as UserFriendData);
        friends.Sort(SortFun);
        friendsList.setData(friends, true);
    }

    private int SortFun(UserFriendData v1, UserFriendData v2)
    {
        int star = v2.GetStar().CompareTo(v1.GetStar());
        int level = v2.heroLevel.CompareTo(v1.heroLevel);
        if (sortMode == 0)
        {
            return star != 0 ? star : level;
        }
        return level != 0 ? level : star;
    }
}
