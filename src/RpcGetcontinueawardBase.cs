/*
 * Sends an id to user.getContinueAward. The constructor serializes it with reconnect and
 * Profile.Instance.single. HttpRequestSend decodes getInfoData, adds its notification counts and
 * announcements into Profile.Instance, replaces newAct and then runs the base handler.
 */
using UnityEngine;
using System.Collections.Generic;
public class RpcGetcontinueawardBase:RpcBase{

    public GetcontinueawardSendBase sendData;

    public GetcontinueawardReturnBase getInfoData;

    public RpcGetcontinueawardBase(int id)
    {
        sendData=new GetcontinueawardSendBase();
        sendData.id=id;
        sendData.reconnect=reconnect;
        sendData.single=Profile.Instance.single;
        method="user.getContinueAward";
        // Serialization comes after the id and both shared flags are filled in.
        postdata=serial(sendData);
        Debug.Log(method+" SEND "+sendData);
    }

    public override void HttpRequestSend()
    {
        getInfoData=deserial<GetcontinueawardReturnBase>(bytes);

        Debug.Log(method+" RESULT "+getInfoData);
        // The counters grow by the reply values. For example, 3 stored friend requests plus 1
        // returned gives 4.
        Profile.Instance.newMailNumber+=getInfoData.newMailNumber;
        Profile.Instance.newFSMailNumber+=getInfoData.newFSMailNumber;
        Profile.Instance.newFriendNumber+=getInfoData.newFriendNum;
        Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
        Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
        Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
        Profile.Instance.newAct=getInfoData.newAct;
                // Set before the base call so that it sees this reply's ret and retmsg.
                this.ret=getInfoData.ret;
        this.retmsg=getInfoData.retmsg;
        base.HttpRequestSend();
    }
}
