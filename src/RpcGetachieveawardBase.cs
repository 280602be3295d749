/*
 * Sends achieveIds, a single string, to user.getAchieveAward. The constructor serializes it with
 * reconnect and Profile.Instance.single into postdata. HttpRequestSend decodes the reply, adds its
 * counters and announcements into Profile.Instance, replaces newAct and then runs the base
 * handler.
 */
using UnityEngine;
using System.Collections.Generic;
public class RpcGetachieveawardBase:RpcBase{

    public GetachieveawardSendBase sendData;

    public GetachieveawardReturnBase getInfoData;

    public RpcGetachieveawardBase(string achieveIds)
    {
        sendData=new GetachieveawardSendBase();
        sendData.achieveIds=achieveIds;
        sendData.reconnect=reconnect;
        sendData.single=Profile.Instance.single;
        method="user.getAchieveAward";
        // achieveIds goes to the server exactly as the caller passed it; nothing here splits or
        // checks it.
        postdata=serial(sendData);
        Debug.Log(method+" SEND "+sendData);
    }

    public override void HttpRequestSend()
    {
        getInfoData=deserial<GetachieveawardReturnBase>(bytes);

        Debug.Log(method+" RESULT "+getInfoData);
        // Values accumulate: a reply of 0 leaves each count unchanged, and empty reply lists add
        // nothing.
        Profile.Instance.newMailNumber+=getInfoData.newMailNumber;
        Profile.Instance.newFSMailNumber+=getInfoData.newFSMailNumber;
        Profile.Instance.newFriendNumber+=getInfoData.newFriendNum;
        Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
        Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
        Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
        Profile.Instance.newAct=getInfoData.newAct;
                // The status fields are set before control passes to base.HttpRequestSend.
                this.ret=getInfoData.ret;
        this.retmsg=getInfoData.retmsg;
        base.HttpRequestSend();
    }
}
