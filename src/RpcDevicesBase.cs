/*
 * Sends a device string to user.devices. The constructor packs it with reconnect and
 * Profile.Instance.single into postdata. HttpRequestSend deserializes the reply, merges its
 * counters, announcement lists and newAct into Profile.Instance, and finally calls the base
 * handler.
 */
using UnityEngine;
using System.Collections.Generic;
public class RpcDevicesBase:RpcBase{

    public DevicesSendBase sendData;

    public DevicesReturnBase getInfoData;

    public RpcDevicesBase(string device)
    {
        sendData=new DevicesSendBase();
        sendData.device=device;
        sendData.reconnect=reconnect;
        sendData.single=Profile.Instance.single;
        method="user.devices";
        // Every sendData field, the device included, is assigned before this single serialization.
        postdata=serial(sendData);
        Debug.Log(method+" SEND "+sendData);
    }

    public override void HttpRequestSend()
    {
        getInfoData=deserial<DevicesReturnBase>(bytes);

        Debug.Log(method+" RESULT "+getInfoData);
        // The reply counts are summed into Profile.Instance: 0 stored plus 1 returned gives 1.
        Profile.Instance.newMailNumber+=getInfoData.newMailNumber;
        Profile.Instance.newFSMailNumber+=getInfoData.newFSMailNumber;
        Profile.Instance.newFriendNumber+=getInfoData.newFriendNum;
        Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
        Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
        Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
        Profile.Instance.newAct=getInfoData.newAct;
                // ret and retmsg are stored before base.HttpRequestSend, which is the last step.
                this.ret=getInfoData.ret;
        this.retmsg=getInfoData.retmsg;
        base.HttpRequestSend();
    }
}
