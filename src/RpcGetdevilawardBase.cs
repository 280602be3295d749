/*
 * Sends an index to user.getDevilAward. The constructor packs it with reconnect and
 * Profile.Instance.single into postdata. On response, HttpRequestSend decodes the bytes, merges
 * counters and announcements into Profile.Instance, replaces newAct and then defers to the base
 * handler.
 */
using UnityEngine;
using System.Collections.Generic;
public class RpcGetdevilawardBase:RpcBase{

    public GetdevilawardSendBase sendData;

    public GetdevilawardReturnBase getInfoData;

    public RpcGetdevilawardBase(int index)
    {
        sendData=new GetdevilawardSendBase();
        sendData.index=index;
        sendData.reconnect=reconnect;
        sendData.single=Profile.Instance.single;
        method="user.getDevilAward";
        // The index and flags are all set before postdata is produced.
        postdata=serial(sendData);
        Debug.Log(method+" SEND "+sendData);
    }

    public override void HttpRequestSend()
    {
        getInfoData=deserial<GetdevilawardReturnBase>(bytes);

        Debug.Log(method+" RESULT "+getInfoData);
        // Reply counts are summed, not assigned: 2 stored plus 2 returned gives 4.
        Profile.Instance.newMailNumber+=getInfoData.newMailNumber;
        Profile.Instance.newFSMailNumber+=getInfoData.newFSMailNumber;
        Profile.Instance.newFriendNumber+=getInfoData.newFriendNum;
        Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
        Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
        Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
        Profile.Instance.newAct=getInfoData.newAct;
                // The status is stored first, then the base handler runs as the final step.
                this.ret=getInfoData.ret;
        this.retmsg=getInfoData.retmsg;
        base.HttpRequestSend();
    }
}
