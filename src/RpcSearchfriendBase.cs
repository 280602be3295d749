/*
 * Looks up user.searchFriend by friendId. The constructor logs and serializes sendData. The reply
 * handler decodes bytes, logs the result and merges its common fields into Profile.Instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcSearchfriendBase : RpcBase {

	public SearchfriendSendBase sendData;

	public SearchfriendReturnBase getInfoData;

	public RpcSearchfriendBase ( int friendId ) {
		sendData = new SearchfriendSendBase();
		sendData.friendId = friendId;
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single;
		method = "user.searchFriend";
		postdata = RpcBase.serial<SearchfriendSendBase>(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		// getInfoData keeps the whole decoded reply in a public field for callers to read after
		// this runs.
		getInfoData 					= RpcBase.deserial<SearchfriendReturnBase>(bytes);
		Debug.Log (method + " RESULT " + getInfoData);
		Profile.Instance.newMailNumber			+= getInfoData.newMailNumber;
		Profile.Instance.newFSMailNumber		+= getInfoData.newFSMailNumber;
		Profile.Instance.newFriendNumber		+= getInfoData.newFriendNum;
		Profile.Instance.announ.AddRange( Data.CreateList<AnnounData>( getInfoData.announ ) );
		Profile.Instance.loopAnnoun.AddRange ( Data.CreateList<AnnounData> ( getInfoData.loopAnnoun ) );
		Profile.Instance.treasureAnnoun.AddRange ( Data.CreateList<AnnounData> ( getInfoData.treasureAnnoun ) );
		Profile.Instance.newAct = getInfoData.newAct;
		// ret and retmsg come from the reply itself and are set before base.HttpRequestSend runs.
		ret = getInfoData.ret;
		retmsg = getInfoData.retmsg;
		base.HttpRequestSend ();
	}
}
