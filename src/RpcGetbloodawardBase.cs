/*
 * Sends an id to user.getBloodAward. The constructor serializes it with reconnect and
 * Profile.Instance.single into postdata. HttpRequestSend decodes the reply, merges its counters,
 * announcement lists and newAct into Profile.Instance, and then calls the base handler.
 */
using UnityEngine;
using System.Collections.Generic;
public class RpcGetbloodawardBase:RpcBase{

    public GetbloodawardSendBase sendData;

    public GetbloodawardReturnBase getInfoData;

    public RpcGetbloodawardBase(int id)
    {
        sendData=new GetbloodawardSendBase();
        sendData.id=id;
        sendData.reconnect=reconnect;
        sendData.single=Profile.Instance.single;
        method="user.getBloodAward";
        // postdata is built here, after the id and both flags are set.
        postdata=serial(sendData);
        Debug.Log(method+" SEND "+sendData);
    }

    public override void HttpRequestSend()
    {
        getInfoData=deserial<GetbloodawardReturnBase>(bytes);

        Debug.Log(method+" RESULT "+getInfoData);
        // Adds each reply count to the stored total. A reply of 2 on top of 0 gives 2.
        Profile.Instance.newMailNumber+=getInfoData.newMailNumber;
        Profile.Instance.newFSMailNumber+=getInfoData.newFSMailNumber;
        Profile.Instance.newFriendNumber+=getInfoData.newFriendNum;
        Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
        Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
        Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
        Profile.Instance.newAct=getInfoData.newAct;
                // The outcome is recorded before the base handler reads it.
                this.ret=getInfoData.ret;
        this.retmsg=getInfoData.retmsg;
        base.HttpRequestSend();
    }
}
