/*
 * Calls "user.getUserMail", logging both the outgoing sendData and the decoded
 * GetusermailReturnBase. The reply's mail, FS mail and friend counts and its three announcement
 * lists are merged into the shared Profile.Instance, and ret and retmsg are stored before RpcBase
 * takes over.
 */
using System.Collections.Generic;
using UnityEngine;

public class RpcGetusermailBase : RpcBase
{
	public GetusermailSendBase sendData;
	
	public GetusermailReturnBase getInfoData;
	
	
	
	public RpcGetusermailBase ()
	{
		sendData = new GetusermailSendBase();
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single; 
	
		method = "user.getUserMail";
		postdata = serial(sendData);

		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<GetusermailReturnBase>(bytes);
		Debug.Log(method + " RESULT " + getInfoData);

		// newMailNumber is raised by the reply's value, not set to it: 4 already counted plus 0 in
		// the reply stays at 4.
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
