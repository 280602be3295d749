/*
 * Reports a finished stage through user.stageEnd. It sends gold, exp, spirit and star, with win
 * and forceout passed as ints. HttpRequestSend decodes the reply, merges it into Profile and
 * copies its status before the base call.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcStageendBase : RpcBase
{
	public StageendSendBase sendData;
	public StageendReturnBase getInfoData;

	public RpcStageendBase(int stageId, int win, int gold, int exp, int spirit, int star, int forceout)
	{
		sendData = new StageendSendBase();
		sendData.stageId = stageId; sendData.win = win; sendData.gold = gold; sendData.exp = exp; sendData.spirit = spirit; sendData.star = star; sendData.forceout = forceout; sendData.reconnect = reconnect; sendData.single = Profile.Instance.single;
		method = "user.stageEnd";
		postdata = serial(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		// The reply is kept in getInfoData so later handlers can read it; bytes must already hold
		// the reply when this runs.
		getInfoData = deserial<StageendReturnBase>(bytes);
		Debug.Log(method + " RESULT " + getInfoData);
        Profile.Instance.newMailNumber += getInfoData.newMailNumber;
		Profile.Instance.newFSMailNumber += getInfoData.newFSMailNumber;
		Profile.Instance.newFriendNumber += getInfoData.newFriendNum;
		Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
		Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
		Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
		// Unlike the counters above, newAct is overwritten, not added.
		Profile.Instance.newAct = getInfoData.newAct;
	    ret = getInfoData.ret;
	    retmsg = getInfoData.retmsg;
		base.HttpRequestSend();
	}

}
