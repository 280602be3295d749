/*
 * Calls user.disMaster with no arguments beyond reconnect and Profile.Instance.single. The
 * constructor serializes these into postdata. HttpRequestSend decodes the reply, adds its data
 * into Profile.Instance and then runs the base handler.
 */
using UnityEngine;
using System.Collections.Generic;
public class RpcDismasterBase:RpcBase{

    public DismasterSendBase sendData;

    public DismasterReturnBase getInfoData;

    public RpcDismasterBase()
    {
        sendData=new DismasterSendBase();
        sendData.reconnect=reconnect;
        sendData.single=Profile.Instance.single;
        method="user.disMaster";
        // The two shared flags are copied in before postdata is produced.
        postdata=serial(sendData);
        Debug.Log(method+" SEND "+sendData);
    }

    public override void HttpRequestSend()
    {
        getInfoData=deserial<DismasterReturnBase>(bytes);

        Debug.Log(method+" RESULT "+getInfoData);
        // Counters accumulate and announcement lists grow with each reply, while newAct takes the
        // latest reply's value.
        Profile.Instance.newMailNumber+=getInfoData.newMailNumber;
        Profile.Instance.newFSMailNumber+=getInfoData.newFSMailNumber;
        Profile.Instance.newFriendNumber+=getInfoData.newFriendNum;
        Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
        Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
        Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
        Profile.Instance.newAct=getInfoData.newAct;
                // The outcome is recorded before the base handler is invoked.
                this.ret=getInfoData.ret;
        this.retmsg=getInfoData.retmsg;
        base.HttpRequestSend();
    }
}
