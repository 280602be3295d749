/*
 * Sends user.setMaster with a single id. On reply it decodes bytes, logs the result, adds the new
 * counts and announcements to Profile.Instance, sets newAct and copies ret and retmsg before the
 * base handler.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcSetmasterBase : RpcBase {

	public SetmasterSendBase sendData;

	public SetmasterReturnBase getInfoData;

	public RpcSetmasterBase ( int id ) {
		sendData = new SetmasterSendBase();
		// id is stored as passed, with no check here.
		sendData.id = id;
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single;
		method = "user.setMaster";
		postdata = RpcBase.serial<SetmasterSendBase>(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData 					= RpcBase.deserial<SetmasterReturnBase>(bytes);
		Debug.Log (method + " RESULT " + getInfoData);
		// These increments stack with earlier replies rather than resetting the counts.
		Profile.Instance.newMailNumber			+= getInfoData.newMailNumber;
		Profile.Instance.newFSMailNumber		+= getInfoData.newFSMailNumber;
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
