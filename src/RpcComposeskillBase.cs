/*
 * Calls user.composeSkill with two skill ids. The constructor fills sendData, including reconnect
 * and Profile.Instance.single, and serializes it once into postdata. On response, HttpRequestSend
 * decodes getInfoData, merges counters and announcement lists into the shared Profile.Instance,
 * and then hands off to the base handler.
 */
using UnityEngine;
using System.Collections.Generic;
public class RpcComposeskillBase:RpcBase{

    public ComposeskillSendBase sendData;

    public ComposeskillReturnBase getInfoData;

    public RpcComposeskillBase(int skillId_1,int skillId_2)
    {
        sendData=new ComposeskillSendBase();
        sendData.skillId_1=skillId_1;
        sendData.skillId_2=skillId_2;
        sendData.reconnect=reconnect;
        sendData.single=Profile.Instance.single;
        method="user.composeSkill";
        // postdata reflects sendData only as it stands at this call, so every field is set first.
        postdata=serial(sendData);
        Debug.Log(method+" SEND "+sendData);
    }

    public override void HttpRequestSend()
    {
        getInfoData=deserial<ComposeskillReturnBase>(bytes);

        Debug.Log(method+" RESULT "+getInfoData);
        // Each counter grows by the reply value. The announcement lists gain the reply entries on
        // top of any already held.
        Profile.Instance.newMailNumber+=getInfoData.newMailNumber;
        Profile.Instance.newFSMailNumber+=getInfoData.newFSMailNumber;
        Profile.Instance.newFriendNumber+=getInfoData.newFriendNum;
        Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
        Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
        Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
        Profile.Instance.newAct=getInfoData.newAct;
                // The status is stored ahead of the base call, which runs last.
                this.ret=getInfoData.ret;
        this.retmsg=getInfoData.retmsg;
        base.HttpRequestSend();
    }
}
