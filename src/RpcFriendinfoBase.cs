/*
 * Asks user.friendInfo about a friendId, passed here as an int. The constructor serializes it with
 * reconnect and Profile.Instance.single. On response, HttpRequestSend decodes getInfoData, merges
 * its notification fields into Profile.Instance and then calls the base handler.
 */
using UnityEngine;
using System.Collections.Generic;
public class RpcFriendinfoBase:RpcBase{

    public FriendinfoSendBase sendData;

    public FriendinfoReturnBase getInfoData;

    public RpcFriendinfoBase(int friendId)
    {
        sendData=new FriendinfoSendBase();
        sendData.friendId=friendId;
        sendData.reconnect=reconnect;
        sendData.single=Profile.Instance.single;
        method="user.friendInfo";
        // postdata is produced once, after the id and both flags are set.
        postdata=serial(sendData);
        Debug.Log(method+" SEND "+sendData);
    }

    public override void HttpRequestSend()
    {
        getInfoData=deserial<FriendinfoReturnBase>(bytes);

        Debug.Log(method+" RESULT "+getInfoData);
        // Adds to the stored counts. With 5 stored and 2 returned, Profile.Instance holds 7.
        Profile.Instance.newMailNumber+=getInfoData.newMailNumber;
        Profile.Instance.newFSMailNumber+=getInfoData.newFSMailNumber;
        Profile.Instance.newFriendNumber+=getInfoData.newFriendNum;
        Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
        Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
        Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
        Profile.Instance.newAct=getInfoData.newAct;
                // These must be assigned before the base call, which reads this reply's status.
                this.ret=getInfoData.ret;
        this.retmsg=getInfoData.retmsg;
        base.HttpRequestSend();
    }
}
