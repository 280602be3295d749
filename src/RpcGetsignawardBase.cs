/*
 * Calls "user.getSignAward" with a payload of only reconnect and single. The decoded
 * GetsignawardReturnBase updates the shared mail, FS mail and friend counts and the announcement
 * lists held in Profile.Instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class RpcGetsignawardBase : RpcBase
{
	public GetsignawardSendBase sendData;
	
	public GetsignawardReturnBase getInfoData;
	
	
	
	public RpcGetsignawardBase ()
	{
		sendData = new GetsignawardSendBase();
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single; 
	
		method = "user.getSignAward";
		postdata = serial(sendData);

		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<GetsignawardReturnBase>(bytes);
		Debug.Log(method + " RESULT " + getInfoData);

		Profile.Instance.newMailNumber += getInfoData.newMailNumber;
		Profile.Instance.newFSMailNumber += getInfoData.newFSMailNumber;
		Profile.Instance.newFriendNumber += getInfoData.newFriendNum;
		// Data.CreateList turns each list from the reply into AnnounData items, and these are
		// appended after whatever the profile already holds.
		Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
		Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
		Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
		Profile.Instance.newAct = getInfoData.newAct;

		ret = getInfoData.ret;
		retmsg = getInfoData.retmsg;


		base.HttpRequestSend ();
	}
}
