/*
 * Sends "user.getShare" for one shareId. The constructor serializes the request at once. The reply
 * handler merges notification counts and announcements into Profile.Instance before passing
 * control to RpcBase.
 */
using System.Collections.Generic;
using UnityEngine;

public class RpcGetshareBase : RpcBase
{
	public GetshareSendBase sendData;
	
	public GetshareReturnBase getInfoData;
	
	
	
	public RpcGetshareBase (int shareId)
	{
		sendData = new GetshareSendBase();
		// shareId is stored ahead of the serial call below, which is the only place in this class
		// where postdata is built.
		sendData.shareId = shareId;
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single; 
	
		method = "user.getShare";
		postdata = serial(sendData);

		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<GetshareReturnBase>(bytes);
		Debug.Log(method + " RESULT " + getInfoData);

		Profile.Instance.newMailNumber += getInfoData.newMailNumber;
		Profile.Instance.newFSMailNumber += getInfoData.newFSMailNumber;
		Profile.Instance.newFriendNumber += getInfoData.newFriendNum;
		Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
		Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
		Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
		Profile.Instance.newAct = getInfoData.newAct;

		ret = getInfoData.ret;
		// retmsg is taken from the reply as it is, next to ret, for code that reads this object
		// after the call.
		retmsg = getInfoData.retmsg;


		base.HttpRequestSend ();
	}
}
