/*
 * Sends two equipment ids to user.composeEquip. The constructor serializes them, with the
 * reconnect flag and Profile.Instance.single, into postdata. HttpRequestSend decodes the reply,
 * merges its mail, friend, announcement and activity data into Profile.Instance, and then calls
 * the base handler.
 */
using UnityEngine;
using System.Collections.Generic;
public class RpcComposeequipBase:RpcBase{

    public ComposeequipSendBase sendData;

    public ComposeequipReturnBase getInfoData;

    public RpcComposeequipBase(int equipId_1,int equipId_2)
    {
        sendData=new ComposeequipSendBase();
        sendData.equipId_1=equipId_1;
        sendData.equipId_2=equipId_2;
        sendData.reconnect=reconnect;
        sendData.single=Profile.Instance.single;
        method="user.composeEquip";
        // Both ids must be assigned before this point, because postdata is built only here.
        postdata=serial(sendData);
        Debug.Log(method+" SEND "+sendData);
    }

    public override void HttpRequestSend()
    {
        getInfoData=deserial<ComposeequipReturnBase>(bytes);

        Debug.Log(method+" RESULT "+getInfoData);
        // The reply values are added to the existing counts rather than replacing them. For
        // example, 1 pending friend plus a reply of 1 leaves 2.
        Profile.Instance.newMailNumber+=getInfoData.newMailNumber;
        Profile.Instance.newFSMailNumber+=getInfoData.newFSMailNumber;
        Profile.Instance.newFriendNumber+=getInfoData.newFriendNum;
        Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
        Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
        Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
        Profile.Instance.newAct=getInfoData.newAct;
                // ret and retmsg are copied before the base call so it can read this response's
                // outcome.
                this.ret=getInfoData.ret;
        this.retmsg=getInfoData.retmsg;
        base.HttpRequestSend();
    }
}
