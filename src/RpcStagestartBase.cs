/*
 * Opens a stage through user.stageStart with a stage id, a friend id and an adventure id. The
 * constructor builds and serializes the request. HttpRequestSend decodes the reply, folds its
 * notices into the shared Profile and copies ret and retmsg before handing over to the base.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcStagestartBase : RpcBase
{
	public StagestartSendBase sendData;
	public StagestartReturnBase getInfoData;

	public RpcStagestartBase(int stageId, int friendId, int adventureId)
	{
		sendData = new StagestartSendBase();
		sendData.stageId = stageId; sendData.friendId = friendId; sendData.adventureId = adventureId; sendData.reconnect = reconnect; sendData.single = Profile.Instance.single;
		method = "user.stageStart";
		postdata = serial(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<StagestartReturnBase>(bytes);
		Debug.Log(method + " RESULT " + getInfoData);
        Profile.Instance.newMailNumber += getInfoData.newMailNumber;
		Profile.Instance.newFSMailNumber += getInfoData.newFSMailNumber;
		Profile.Instance.newFriendNumber += getInfoData.newFriendNum;
		// AddRange appends, so announcements from every reply pile up in the profile lists.
		Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
		Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
		Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
		Profile.Instance.newAct = getInfoData.newAct;
	    // These are set before the base call, so they are in place when it runs.
	    ret = getInfoData.ret;
	    retmsg = getInfoData.retmsg;
		base.HttpRequestSend();
	}

}
