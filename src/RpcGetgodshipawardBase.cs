/*
 * Requests user.getGodShipAward with no arguments besides reconnect and Profile.Instance.single.
 * The constructor serializes the body into postdata. HttpRequestSend decodes the reply, adds its
 * counters and announcements into Profile.Instance, replaces newAct and then hands off to the base
 * handler.
 */
using UnityEngine;
using System.Collections.Generic;
public class RpcGetgodshipawardBase:RpcBase{

    public GetgodshipawardSendBase sendData;

    public GetgodshipawardReturnBase getInfoData;

    public RpcGetgodshipawardBase()
    {
        sendData=new GetgodshipawardSendBase();
        sendData.reconnect=reconnect;
        sendData.single=Profile.Instance.single;
        method="user.getGodShipAward";
        // postdata is fixed here, once both flags are set.
        postdata=serial(sendData);
        Debug.Log(method+" SEND "+sendData);
    }

    public override void HttpRequestSend()
    {
        getInfoData=deserial<GetgodshipawardReturnBase>(bytes);

        Debug.Log(method+" RESULT "+getInfoData);
        // Counts add up across replies: 0 stored plus 3 returned mails gives 3.
        Profile.Instance.newMailNumber+=getInfoData.newMailNumber;
        Profile.Instance.newFSMailNumber+=getInfoData.newFSMailNumber;
        Profile.Instance.newFriendNumber+=getInfoData.newFriendNum;
        Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
        Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
        Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
        Profile.Instance.newAct=getInfoData.newAct;
                // The status is set before the base call, which comes last.
                this.ret=getInfoData.ret;
        this.retmsg=getInfoData.retmsg;
        base.HttpRequestSend();
    }
}
