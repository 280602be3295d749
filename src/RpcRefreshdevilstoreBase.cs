/*
 * Asks the server for user.refreshDevilStore with a type value. The constructor prepares the
 * serialized body. Once bytes holds the reply, HttpRequestSend decodes it, logs it and applies its
 * common fields to Profile.Instance before deferring to the base class.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcRefreshdevilstoreBase : RpcBase {

	public RefreshdevilstoreSendBase sendData;

	public RefreshdevilstoreReturnBase getInfoData;

	public RpcRefreshdevilstoreBase ( int type ) {
		sendData = new RefreshdevilstoreSendBase();
		sendData.type = type;
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single;
		method = "user.refreshDevilStore";
		postdata = RpcBase.serial<RefreshdevilstoreSendBase>(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		// Decoding reads the inherited bytes buffer, so bytes must already hold the reply when
		// this override is called.
		getInfoData 					= RpcBase.deserial<RefreshdevilstoreReturnBase>(bytes);
		Debug.Log (method + " RESULT " + getInfoData);
		Profile.Instance.newMailNumber			+= getInfoData.newMailNumber;
		Profile.Instance.newFSMailNumber		+= getInfoData.newFSMailNumber;
		Profile.Instance.newFriendNumber		+= getInfoData.newFriendNum;
		// Each list is appended to, so two replies with one entry each leave two new entries.
		Profile.Instance.announ.AddRange( Data.CreateList<AnnounData>( getInfoData.announ ) );
		Profile.Instance.loopAnnoun.AddRange ( Data.CreateList<AnnounData> ( getInfoData.loopAnnoun ) );
		Profile.Instance.treasureAnnoun.AddRange ( Data.CreateList<AnnounData> ( getInfoData.treasureAnnoun ) );
		Profile.Instance.newAct = getInfoData.newAct;
		ret = getInfoData.ret;
		retmsg = getInfoData.retmsg;
		base.HttpRequestSend ();
	}
}
