/*
 * Issues user.composeHero for two hero ids. The constructor packs the ids, the reconnect flag and
 * Profile.Instance.single into postdata. The response step deserializes bytes into getInfoData,
 * adds its counters and announcements to Profile.Instance, replaces newAct and then runs the base
 * handler.
 */
using UnityEngine;
using System.Collections.Generic;
public class RpcComposeheroBase:RpcBase{

    public ComposeheroSendBase sendData;

    public ComposeheroReturnBase getInfoData;

    public RpcComposeheroBase(int heroId_1,int heroId_2)
    {
        sendData=new ComposeheroSendBase();
        sendData.heroId_1=heroId_1;
        sendData.heroId_2=heroId_2;
        sendData.reconnect=reconnect;
        sendData.single=Profile.Instance.single;
        method="user.composeHero";
        // The request body is fixed here, after every sendData field has been filled.
        postdata=serial(sendData);
        Debug.Log(method+" SEND "+sendData);
    }

    public override void HttpRequestSend()
    {
        getInfoData=deserial<ComposeheroReturnBase>(bytes);

        Debug.Log(method+" RESULT "+getInfoData);
        // Accumulates instead of assigning: a stored count of 4 and a reply of 0 stays 4.
        Profile.Instance.newMailNumber+=getInfoData.newMailNumber;
        Profile.Instance.newFSMailNumber+=getInfoData.newFSMailNumber;
        Profile.Instance.newFriendNumber+=getInfoData.newFriendNum;
        Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
        Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
        Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
        Profile.Instance.newAct=getInfoData.newAct;
                // This must precede base.HttpRequestSend so the status it reads belongs to this
                // reply.
                this.ret=getInfoData.ret;
        this.retmsg=getInfoData.retmsg;
        base.HttpRequestSend();
    }
}
