/*
 * Calls user.getFBoss with only reconnect and Profile.Instance.single in the body. HttpRequestSend
 * deserializes the reply into getInfoData, merges its counters, announcements and newAct into
 * Profile.Instance, and then calls the base handler.
 */
using UnityEngine;
using System.Collections.Generic;
public class RpcGetfbossBase:RpcBase{

    public GetfbossSendBase sendData;

    public GetfbossReturnBase getInfoData;

    public RpcGetfbossBase()
    {
        sendData=new GetfbossSendBase();
        sendData.reconnect=reconnect;
        sendData.single=Profile.Instance.single;
        method="user.getFBoss";
        // The two flags are copied before this single serialization.
        postdata=serial(sendData);
        Debug.Log(method+" SEND "+sendData);
    }

    public override void HttpRequestSend()
    {
        getInfoData=deserial<GetfbossReturnBase>(bytes);

        Debug.Log(method+" RESULT "+getInfoData);
        // Accumulates onto existing totals; announcement lists are extended, and newAct takes the
        // reply's value.
        Profile.Instance.newMailNumber+=getInfoData.newMailNumber;
        Profile.Instance.newFSMailNumber+=getInfoData.newFSMailNumber;
        Profile.Instance.newFriendNumber+=getInfoData.newFriendNum;
        Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
        Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
        Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
        Profile.Instance.newAct=getInfoData.newAct;
                // ret and retmsg are assigned before base.HttpRequestSend reads them.
                this.ret=getInfoData.ret;
        this.retmsg=getInfoData.retmsg;
        base.HttpRequestSend();
    }
}
