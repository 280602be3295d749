/*
 * Sends user.towerEnd with a score. The constructor serializes the score, reconnect and single
 * into postdata. HttpRequestSend decodes the reply, merges its counters and announcement lists
 * into Profile, and copies ret and retmsg before calling the base.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcTowerendBase : RpcBase
{
	public TowerendSendBase sendData;
	public TowerendReturnBase getInfoData;

	public RpcTowerendBase(int score)
	{
		sendData = new TowerendSendBase();
		sendData.score = score; sendData.reconnect = reconnect; sendData.single = Profile.Instance.single;
		method = "user.towerEnd";
		postdata = serial(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<TowerendReturnBase>(bytes);
		Debug.Log(method + " RESULT " + getInfoData);
		// The counts are summed, not overwritten, so a reply with 0 new mails leaves the total
		// unchanged.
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
