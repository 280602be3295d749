/*
 * Sends user.requestApply for a friendId with a status value. On reply it adds the server's new
 * counts to Profile.Instance, appends its announcements, sets newAct and records ret and retmsg.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcRequestapplyBase : RpcBase {

	public RequestapplySendBase sendData;

	public RequestapplyReturnBase getInfoData;

	/// <summary>
	/// Both arguments are copied straight into sendData; no range check is done on friendId or
	/// status here.
	/// </summary>
	public RpcRequestapplyBase ( int friendId, int status ) {
		sendData = new RequestapplySendBase();
		sendData.friendId = friendId;
		sendData.status = status;
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single;
		method = "user.requestApply";
		postdata = RpcBase.serial<RequestapplySendBase>(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData 					= RpcBase.deserial<RequestapplyReturnBase>(bytes);
		Debug.Log (method + " RESULT " + getInfoData);
		Profile.Instance.newMailNumber			+= getInfoData.newMailNumber;
		Profile.Instance.newFSMailNumber		+= getInfoData.newFSMailNumber;
		// The reply field is newFriendNum, while the profile field it feeds is newFriendNumber.
		Profile.Instance.newFriendNumber		+= getInfoData.newFriendNum;
		Profile.Instance.announ.AddRange( Data.CreateList<AnnounData>( getInfoData.announ ) );
		Profile.Instance.loopAnnoun.AddRange ( Data.CreateList<AnnounData> ( getInfoData.loopAnnoun ) );
		Profile.Instance.treasureAnnoun.AddRange ( Data.CreateList<AnnounData> ( getInfoData.treasureAnnoun ) );
		Profile.Instance.newAct = getInfoData.newAct;
		ret = getInfoData.ret;
		retmsg = getInfoData.retmsg;
		base.HttpRequestSend ();
	}
}
