/*
 * Sends user.towerAward, which carries nothing beyond reconnect and single. HttpRequestSend
 * decodes the reply, adds its mail and friend counts to Profile, appends its announcements,
 * replaces newAct, and copies the status before the base call.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcTowerawardBase : RpcBase
{
	public TowerawardSendBase sendData;
	public TowerawardReturnBase getInfoData;

	public RpcTowerawardBase()
	{
		sendData = new TowerawardSendBase();
		sendData.reconnect = reconnect; sendData.single = Profile.Instance.single;
		method = "user.towerAward";
		postdata = serial(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		// bytes must hold the reply before this runs; getInfoData keeps the reply for later
		// handlers.
		getInfoData = deserial<TowerawardReturnBase>(bytes);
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
