/*
 * Performs "user.getRecomFriend" with a payload of only reconnect and single. HttpRequestSend
 * decodes the reply, adds its three counters to Profile.Instance, appends its three announcement
 * lists and replaces newAct.
 */
using System.Collections.Generic;
using UnityEngine;

public class RpcGetrecomfriendBase : RpcBase
{
	public GetrecomfriendSendBase sendData;
	
	public GetrecomfriendReturnBase getInfoData;
	
	
	
	public RpcGetrecomfriendBase ()
	{
		sendData = new GetrecomfriendSendBase();
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single; 
	
		method = "user.getRecomFriend";
		postdata = serial(sendData);

		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<GetrecomfriendReturnBase>(bytes);
		Debug.Log(method + " RESULT " + getInfoData);

		Profile.Instance.newMailNumber += getInfoData.newMailNumber;
		Profile.Instance.newFSMailNumber += getInfoData.newFSMailNumber;
		Profile.Instance.newFriendNumber += getInfoData.newFriendNum;
		Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
		Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
		Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
		// Unlike the counters above, newAct is overwritten rather than summed, so only the latest
		// reply's value is kept.
		Profile.Instance.newAct = getInfoData.newAct;

		ret = getInfoData.ret;
		retmsg = getInfoData.retmsg;


		base.HttpRequestSend ();
	}
}
