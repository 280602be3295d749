/*
 * Requests a stage award through user.stageAward. Construction serializes stageId, reconnect and
 * single into postdata. When the reply arrives, HttpRequestSend decodes it, merges its mail,
 * friend and announcement data into Profile, and sets ret and retmsg before calling the base.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcStageawardBase : RpcBase
{
	public StageawardSendBase sendData;
	public StageawardReturnBase getInfoData;

	public RpcStageawardBase(int stageId)
	{
		sendData = new StageawardSendBase();
		sendData.stageId = stageId; sendData.reconnect = reconnect; sendData.single = Profile.Instance.single;
		method = "user.stageAward";
		postdata = serial(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<StageawardReturnBase>(bytes);
		Debug.Log(method + " RESULT " + getInfoData);
        // The counts are added, not assigned: a reply with 2 new mails on a stored 3 leaves 5.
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
