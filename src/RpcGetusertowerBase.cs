/*
 * Requests "user.getUserTower" with a payload of only reconnect and single. The reply handler
 * deserializes bytes, merges counters and announcement lists into Profile.Instance, and copies ret
 * and retmsg before the base method runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class RpcGetusertowerBase : RpcBase
{
	public GetusertowerSendBase sendData;
	
	public GetusertowerReturnBase getInfoData;
	
	
	
	public RpcGetusertowerBase ()
	{
		sendData = new GetusertowerSendBase();
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single; 
	
		method = "user.getUserTower";
		postdata = serial(sendData);

		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<GetusertowerReturnBase>(bytes);
		Debug.Log(method + " RESULT " + getInfoData);

		Profile.Instance.newMailNumber += getInfoData.newMailNumber;
		Profile.Instance.newFSMailNumber += getInfoData.newFSMailNumber;
		Profile.Instance.newFriendNumber += getInfoData.newFriendNum;
		Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
		Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
		Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
		// newAct is replaced by the reply's value, while the three counters above are summed.
		Profile.Instance.newAct = getInfoData.newAct;

		ret = getInfoData.ret;
		retmsg = getInfoData.retmsg;


		base.HttpRequestSend ();
	}
}
