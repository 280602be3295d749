/*
 * Fetches "user.getUserArena". Construction prepares and serializes the request. HttpRequestSend
 * is meant to run once bytes holds the reply, because it decodes bytes first and every later step
 * reads from getInfoData.
 */
using System.Collections.Generic;
using UnityEngine;

public class RpcGetuserarenaBase : RpcBase
{
	public GetuserarenaSendBase sendData;
	
	public GetuserarenaReturnBase getInfoData;
	
	
	
	public RpcGetuserarenaBase ()
	{
		sendData = new GetuserarenaSendBase();
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single; 
	
		method = "user.getUserArena";
		postdata = serial(sendData);

		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<GetuserarenaReturnBase>(bytes);
		Debug.Log(method + " RESULT " + getInfoData);

		// The counters grow with every reply handled: two replies carrying 1 new mail each raise
		// newMailNumber by 2.
		Profile.Instance.newMailNumber += getInfoData.newMailNumber;
		Profile.Instance.newFSMailNumber += getInfoData.newFSMailNumber;
		Profile.Instance.newFriendNumber += getInfoData.newFriendNum;
		Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
		Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
		Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
		Profile.Instance.newAct = getInfoData.newAct;

		ret = getInfoData.ret;
		retmsg = getInfoData.retmsg;


		base.HttpRequestSend ();
	}
}
