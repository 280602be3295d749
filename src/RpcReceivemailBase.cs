/*
 * Wraps one user.receiveMail call. The constructor packs the ids string, reconnect and single into
 * sendData and serializes it into postdata. Once bytes holds the reply, HttpRequestSend decodes
 * it, merges it into the shared Profile.Instance and then hands control to the base class.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcReceivemailBase : RpcBase {

	public ReceivemailSendBase sendData;

	public ReceivemailReturnBase getInfoData;

	public RpcReceivemailBase ( string ids ) {
		sendData = new ReceivemailSendBase();
		sendData.ids = ids;
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single;
		method = "user.receiveMail";
		// postdata is built from sendData at this point, so every field has to be assigned above
		// this line.
		postdata = RpcBase.serial<ReceivemailSendBase>(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData 					= RpcBase.deserial<ReceivemailReturnBase>(bytes);
		Debug.Log (method + " RESULT " + getInfoData);
		// The counters are added to, not replaced, so a reply carrying 3 on top of a stored 2
		// leaves 5.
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
