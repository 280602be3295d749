/*
 * Modal popup that lists the player's slaves from Profile.Instance.userSlave and holds the share
 * chosen in FriendMasterRender3 in sendShare. The static instance is set on initialisation and
 * cleared on termination. Slave rows read instance.sendShare when a send is confirmed, so it is
 * only usable while the popup is open.
 */
using System.Collections.Generic;
using UnityEngine;

public class FriendMasterSendPop : BaseMasterSendUI, IModal
{
    public ShareInfoData sendShare;
    public static FriendMasterSendPop instance;

    protected override void Initialite()
    {
        base.Initialite();
        instance = this;
        list.onContentClick += OnContentClick;
        refresh();
    }
    protected override void Terminate()
    {
        instance = null;
        base.Terminate();
    }

    public void refresh()
    {
        List<UserSlaveData> ltSlaveList = Profile.Instance.userSlave;
        list.setData(ltSlaveList);
    }
    protected override void ButtonClickHandler(GameObject go)
    {
        base.ButtonClickHandler(go);
        if (go == this.btnClose.gameObject)
        {
            UIManager.Close(this);
        }
    }

    protected override void OnContentClick(UILoopDraggablePanel panel, GameObject go, GameObject target)
    {
        base.OnContentClick(panel, go, target);
    }

    #region override
    protected override void OnDataChange(object data)
    {
        base.OnDataChange(data);
    }
    #endregion

    /// <summary>
    /// Called right after UIManager.Open; rows read this value only at confirmation time.
    /// </summary>
    public void setData(ShareInfoData o)
    {
        sendShare = o;
    }
}
