/*
 * Wraps user.requestFriend for one friendId. Construction serializes the request body once.
 * HttpRequestSend applies the decoded reply to the shared Profile.Instance, stores ret and retmsg,
 * and calls the base implementation last.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcRequestfriendBase : RpcBase {

	public RequestfriendSendBase sendData;

	public RequestfriendReturnBase getInfoData;

	public RpcRequestfriendBase ( int friendId ) {
		sendData = new RequestfriendSendBase();
		sendData.friendId = friendId;
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single;
		method = "user.requestFriend";
		postdata = RpcBase.serial<RequestfriendSendBase>(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData 					= RpcBase.deserial<RequestfriendReturnBase>(bytes);
		Debug.Log (method + " RESULT " + getInfoData);
		// Because these are increments, a zero in the reply leaves the stored count unchanged.
		Profile.Instance.newMailNumber			+= getInfoData.newMailNumber;
		Profile.Instance.newFSMailNumber		+= getInfoData.newFSMailNumber;
		Profile.Instance.newFriendNumber		+= getInfoData.newFriendNum;
		Profile.Instance.announ.AddRange( Data.CreateList<AnnounData>( getInfoData.announ ) );
		Profile.Instance.loopAnnoun.AddRange ( Data.CreateList<AnnounData> ( getInfoData.loopAnnoun ) );
		Profile.Instance.treasureAnnoun.AddRange ( Data.CreateList<AnnounData> ( getInfoData.treasureAnnoun ) );
		// newAct is replaced outright, unlike the counters above.
		Profile.Instance.newAct = getInfoData.newAct;
		ret = getInfoData.ret;
		retmsg = getInfoData.retmsg;
		base.HttpRequestSend ();
	}
}
