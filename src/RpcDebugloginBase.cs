/*
 * Sends a name, a pwd and a serverId to user.debugLogin. The constructor serializes them, with
 * reconnect and Profile.Instance.single, into postdata. HttpRequestSend decodes the reply into
 * getInfoData, merges its notification data into Profile.Instance, and then calls the base
 * handler.
 */
using UnityEngine;
using System.Collections.Generic;
public class RpcDebugloginBase:RpcBase{

    public DebugloginSendBase sendData;

    public DebugloginReturnBase getInfoData;

    public RpcDebugloginBase(string name,string pwd,int serverId)
    {
        sendData=new DebugloginSendBase();
        sendData.name=name;
        sendData.pwd=pwd;
        sendData.serverId=serverId;
        sendData.reconnect=reconnect;
        sendData.single=Profile.Instance.single;
        method="user.debugLogin";
        // The three arguments and both shared flags are all assigned before the body is
        // serialized.
        postdata=serial(sendData);
        Debug.Log(method+" SEND "+sendData);
    }

    public override void HttpRequestSend()
    {
        getInfoData=deserial<DebugloginReturnBase>(bytes);

        Debug.Log(method+" RESULT "+getInfoData);
        // The counts are added rather than reset, so repeated replies keep raising them. Two
        // replies each carrying 1 new mail raise the count by 2.
        Profile.Instance.newMailNumber+=getInfoData.newMailNumber;
        Profile.Instance.newFSMailNumber+=getInfoData.newFSMailNumber;
        Profile.Instance.newFriendNumber+=getInfoData.newFriendNum;
        Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
        Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
        Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
        Profile.Instance.newAct=getInfoData.newAct;
                // ret and retmsg come from the reply and are set before the base handler reads
                // them.
                this.ret=getInfoData.ret;
        this.retmsg=getInfoData.retmsg;
        base.HttpRequestSend();
    }
}
