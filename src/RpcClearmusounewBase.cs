/*
 * Wraps the argument-free user.clearMusouNew request. The constructor builds sendData and
 * serializes it into postdata. HttpRequestSend turns the reply bytes into getInfoData, folds it
 * into Profile.Instance and then calls the base handler.
 */
using UnityEngine;
using System.Collections.Generic;
public class RpcClearmusounewBase:RpcBase{

    public ClearmusounewSendBase sendData;

    public ClearmusounewReturnBase getInfoData;

    public RpcClearmusounewBase()
    {
        sendData=new ClearmusounewSendBase();
        sendData.reconnect=reconnect;
        sendData.single=Profile.Instance.single;
        method="user.clearMusouNew";
        // Serialization comes after reconnect and single are assigned, so both values are part of
        // postdata.
        postdata=serial(sendData);
        Debug.Log(method+" SEND "+sendData);
    }

    public override void HttpRequestSend()
    {
        getInfoData=deserial<ClearmusounewReturnBase>(bytes);

        Debug.Log(method+" RESULT "+getInfoData);
        // The counters add to what is stored: 3 unread mails plus a reply value of 2 gives 5. The
        // three announcement lists are only appended to, and newAct is overwritten.
        Profile.Instance.newMailNumber+=getInfoData.newMailNumber;
        Profile.Instance.newFSMailNumber+=getInfoData.newFSMailNumber;
        Profile.Instance.newFriendNumber+=getInfoData.newFriendNum;
        Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
        Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
        Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
        Profile.Instance.newAct=getInfoData.newAct;
                // The status fields are set before base.HttpRequestSend so that call sees this
                // reply's ret and retmsg.
                this.ret=getInfoData.ret;
        this.retmsg=getInfoData.retmsg;
        base.HttpRequestSend();
    }
}
