/*
 * Sends user.stageSweep with a stage id and a num count. Construction serializes these, plus
 * reconnect and single, into postdata. HttpRequestSend decodes the reply, merges its counters and
 * announcements into Profile, and copies the status before calling the base.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcStagesweepBase : RpcBase
{
	public StagesweepSendBase sendData;
	public StagesweepReturnBase getInfoData;

	public RpcStagesweepBase(int stageId, int num)
	{
		sendData = new StagesweepSendBase();
		// reconnect is captured from the base at construction, so the value it has then is the one
		// sent.
		sendData.stageId = stageId; sendData.num = num; sendData.reconnect = reconnect; sendData.single = Profile.Instance.single;
		method = "user.stageSweep";
		postdata = serial(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<StagesweepReturnBase>(bytes);
		Debug.Log(method + " RESULT " + getInfoData);
        Profile.Instance.newMailNumber += getInfoData.newMailNumber;
        Profile.Instance.newFSMailNumber += getInfoData.newFSMailNumber;
        Profile.Instance.newFriendNumber += getInfoData.newFriendNum;
        Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
        Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
        Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
        Profile.Instance.newAct = getInfoData.newAct;
	    ret = getInfoData.ret;
	    retmsg = getInfoData.retmsg;
		base.HttpRequestSend();
	}

}
