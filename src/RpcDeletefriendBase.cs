/*
 * Requests user.deleteFriend for a friendId passed as a string. The constructor serializes that
 * id, the reconnect flag and Profile.Instance.single into postdata. The response step decodes
 * bytes, adds counts and announcements into Profile.Instance, replaces newAct and then defers to
 * the base handler.
 */
using UnityEngine;
using System.Collections.Generic;
public class RpcDeletefriendBase:RpcBase{

    public DeletefriendSendBase sendData;

    public DeletefriendReturnBase getInfoData;

    public RpcDeletefriendBase(string friendId)
    {
        sendData=new DeletefriendSendBase();
        sendData.friendId=friendId;
        sendData.reconnect=reconnect;
        sendData.single=Profile.Instance.single;
        method="user.deleteFriend";
        // Serialization happens once, here, after all fields are populated.
        postdata=serial(sendData);
        Debug.Log(method+" SEND "+sendData);
    }

    public override void HttpRequestSend()
    {
        getInfoData=deserial<DeletefriendReturnBase>(bytes);

        Debug.Log(method+" RESULT "+getInfoData);
        // Adds to the stored totals. A stored total of 2 with a reply of 3 gives 5. The lists
        // below are extended, not replaced.
        Profile.Instance.newMailNumber+=getInfoData.newMailNumber;
        Profile.Instance.newFSMailNumber+=getInfoData.newFSMailNumber;
        Profile.Instance.newFriendNumber+=getInfoData.newFriendNum;
        Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
        Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
        Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
        Profile.Instance.newAct=getInfoData.newAct;
                // The status is set before the base call so that call works with this reply's
                // values.
                this.ret=getInfoData.ret;
        this.retmsg=getInfoData.retmsg;
        base.HttpRequestSend();
    }
}
