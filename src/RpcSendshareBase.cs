/*
 * Sends user.sendShare with shareId and slaveId. The constructor builds postdata once from
 * sendData. HttpRequestSend decodes the reply, logs it and folds its counters, announcements and
 * newAct into Profile.Instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcSendshareBase : RpcBase {

	public SendshareSendBase sendData;

	public SendshareReturnBase getInfoData;

	/// <summary>
	/// Both ids are stored as passed, with no validation here.
	/// </summary>
	public RpcSendshareBase ( int shareId, int slaveId ) {
		sendData = new SendshareSendBase();
		sendData.shareId = shareId;
		sendData.slaveId = slaveId;
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single;
		method = "user.sendShare";
		postdata = RpcBase.serial<SendshareSendBase>(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData 					= RpcBase.deserial<SendshareReturnBase>(bytes);
		Debug.Log (method + " RESULT " + getInfoData);
		// Adding rather than assigning means each reply's counts stack on the stored ones.
		Profile.Instance.newMailNumber			+= getInfoData.newMailNumber;
		Profile.Instance.newFSMailNumber		+= getInfoData.newFSMailNumber;
		Profile.Instance.newFriendNumber		+= getInfoData.newFriendNum;
		Profile.Instance.announ.AddRange( Data.CreateList<AnnounData>( getInfoData.announ ) );
		Profile.Instance.loopAnnoun.AddRange ( Data.CreateList<AnnounData> ( getInfoData.loopAnnoun ) );
		Profile.Instance.treasureAnnoun.AddRange ( Data.CreateList<AnnounData> ( getInfoData.treasureAnnoun ) );
		Profile.Instance.newAct = getInfoData.newAct;
		ret = getInfoData.ret;
		// ret and retmsg are set before base.HttpRequestSend, which runs last.
		retmsg = getInfoData.retmsg;
		base.HttpRequestSend ();
	}
}
