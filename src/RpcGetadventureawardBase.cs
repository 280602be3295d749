/*
 * Claims an adventure award by sending an id, a heroId and a cost to user.getAdventureAward. The
 * constructor serializes these with reconnect and Profile.Instance.single. HttpRequestSend decodes
 * the reply, merges counters and announcements into Profile.Instance and then defers to the base
 * handler.
 */
using UnityEngine;
using System.Collections.Generic;
public class RpcGetadventureawardBase:RpcBase{

    public GetadventureawardSendBase sendData;

    public GetadventureawardReturnBase getInfoData;

    public RpcGetadventureawardBase(int id,int heroId,int cost)
    {
        sendData=new GetadventureawardSendBase();
        sendData.id=id;
        sendData.heroId=heroId;
        sendData.cost=cost;
        sendData.reconnect=reconnect;
        sendData.single=Profile.Instance.single;
        method="user.getAdventureAward";
        // All three arguments must be assigned first, because postdata is built only at this
        // point.
        postdata=serial(sendData);
        Debug.Log(method+" SEND "+sendData);
    }

    public override void HttpRequestSend()
    {
        getInfoData=deserial<GetadventureawardReturnBase>(bytes);

        Debug.Log(method+" RESULT "+getInfoData);
        // Reply counts are added to the stored ones: 1 stored mail plus 1 returned gives 2.
        Profile.Instance.newMailNumber+=getInfoData.newMailNumber;
        Profile.Instance.newFSMailNumber+=getInfoData.newFSMailNumber;
        Profile.Instance.newFriendNumber+=getInfoData.newFriendNum;
        Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
        Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
        Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
        Profile.Instance.newAct=getInfoData.newAct;
                // ret and retmsg are stored before the base call so it handles this reply's
                // result.
                this.ret=getInfoData.ret;
        this.retmsg=getInfoData.retmsg;
        base.HttpRequestSend();
    }
}
