/*
 * Wraps "user.getUserBoss". sendData and getInfoData are public, so callers can read the decoded
 * GetuserbossReturnBase after HttpRequestSend has filled it and Profile.Instance has taken in its
 * counts and announcements.
 */
using System.Collections.Generic;
using UnityEngine;

public class RpcGetuserbossBase : RpcBase
{
	public GetuserbossSendBase sendData;
	
	public GetuserbossReturnBase getInfoData;
	
	
	
	public RpcGetuserbossBase ()
	{
		sendData = new GetuserbossSendBase();
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single; 
	
		// method is set before the log line below, so the SEND entry names the remote call.
		method = "user.getUserBoss";
		postdata = serial(sendData);

		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<GetuserbossReturnBase>(bytes);
		Debug.Log(method + " RESULT " + getInfoData);

		Profile.Instance.newMailNumber += getInfoData.newMailNumber;
		Profile.Instance.newFSMailNumber += getInfoData.newFSMailNumber;
		Profile.Instance.newFriendNumber += getInfoData.newFriendNum;
		Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
		Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
		Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
		Profile.Instance.newAct = getInfoData.newAct;

		ret = getInfoData.ret;
		// ret and retmsg are copied before the base call, so the base method sees this reply's
		// result.
		retmsg = getInfoData.retmsg;


		base.HttpRequestSend ();
	}
}
