/*
 * Requests user.getAnnoun with only reconnect and Profile.Instance.single in the body.
 * HttpRequestSend deserializes the reply, appends its three announcement lists to those in
 * Profile.Instance, adds its counters, and then calls the base handler.
 */
using UnityEngine;
using System.Collections.Generic;
public class RpcGetannounBase:RpcBase{

    public GetannounSendBase sendData;

    public GetannounReturnBase getInfoData;

    public RpcGetannounBase()
    {
        sendData=new GetannounSendBase();
        sendData.reconnect=reconnect;
        sendData.single=Profile.Instance.single;
        method="user.getAnnoun";
        // The flags are in place before serialization, which happens once.
        postdata=serial(sendData);
        Debug.Log(method+" SEND "+sendData);
    }

    public override void HttpRequestSend()
    {
        getInfoData=deserial<GetannounReturnBase>(bytes);

        Debug.Log(method+" RESULT "+getInfoData);
        Profile.Instance.newMailNumber+=getInfoData.newMailNumber;
        Profile.Instance.newFSMailNumber+=getInfoData.newFSMailNumber;
        Profile.Instance.newFriendNumber+=getInfoData.newFriendNum;
        // Entries are appended to what Profile.Instance already holds. Nothing here removes
        // earlier entries, so repeated calls can grow these lists.
        Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
        Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
        Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
        Profile.Instance.newAct=getInfoData.newAct;
                this.ret=getInfoData.ret;
        // The status is set before base.HttpRequestSend, which runs last.
        this.retmsg=getInfoData.retmsg;
        base.HttpRequestSend();
    }
}
