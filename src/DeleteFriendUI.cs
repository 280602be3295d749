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
    /// Nothing in the code says which order the sort button switches to.
    /// </summary>
    private void SortFriends()
    {
        throw new System.NotImplementedException();
    }
}
