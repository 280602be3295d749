/*
 * Sends user.sendFriendShip to one friendId. On reply it adds the server's counts to
 * Profile.Instance, appends its three announcement lists, replaces newAct and stores ret and
 * retmsg before calling the base method.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcSendfriendshipBase : RpcBase {

	public SendfriendshipSendBase sendData;

	public SendfriendshipReturnBase getInfoData;

	/// <summary>
	/// friendId is a string here and goes into sendData unchanged.
	/// </summary>
	public RpcSendfriendshipBase ( string friendId ) {
		sendData = new SendfriendshipSendBase();
		sendData.friendId = friendId;
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single;
		method = "user.sendFriendShip";
		postdata = RpcBase.serial<SendfriendshipSendBase>(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData 					= RpcBase.deserial<SendfriendshipReturnBase>(bytes);
		Debug.Log (method + " RESULT " + getInfoData);
		Profile.Instance.newMailNumber			+= getInfoData.newMailNumber;
		// newFSMailNumber is increased by the reply value, not set to it.
		Profile.Instance.newFSMailNumber		+= getInfoData.newFSMailNumber;
		Profile.Instance.newFriendNumber		+= getInfoData.newFriendNum;
		Profile.Instance.announ.AddRange( Data.CreateList<AnnounData>( getInfoData.announ ) );
		Profile.Instance.loopAnnoun.AddRange ( Data.CreateList<AnnounData> ( getInfoData.loopAnnoun ) );
		Profile.Instance.treasureAnnoun.AddRange ( Data.CreateList<AnnounData> ( getInfoData.treasureAnnoun ) );
		Profile.Instance.newAct = getInfoData.newAct;
		ret = getInfoData.ret;
		// retmsg is taken from the reply as is.
		retmsg = getInfoData.retmsg;
		base.HttpRequestSend ();
	}
}
