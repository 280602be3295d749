/*
 * Sends user.setNickName with the chosen nickName. The constructor logs and serializes the body.
 * HttpRequestSend decodes the reply, merges its counts, announcements and newAct into
 * Profile.Instance and records ret and retmsg before the base call.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcSetnicknameBase : RpcBase {

	public SetnicknameSendBase sendData;

	public SetnicknameReturnBase getInfoData;

	public RpcSetnicknameBase ( string nickName ) {
		sendData = new SetnicknameSendBase();
		// nickName is copied as given; no length or null check happens here.
		sendData.nickName = nickName;
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single;
		method = "user.setNickName";
		postdata = RpcBase.serial<SetnicknameSendBase>(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData 					= RpcBase.deserial<SetnicknameReturnBase>(bytes);
		Debug.Log (method + " RESULT " + getInfoData);
		// Counts are added, so a stored 2 plus a reply of 1 gives 3.
		Profile.Instance.newMailNumber			+= getInfoData.newMailNumber;
		Profile.Instance.newFSMailNumber		+= getInfoData.newFSMailNumber;
		Profile.Instance.newFriendNumber		+= getInfoData.newFriendNum;
		Profile.Instance.announ.AddRange( Data.CreateList<AnnounData>( getInfoData.announ ) );
		Profile.Instance.loopAnnoun.AddRange ( Data.CreateList<AnnounData> ( getInfoData.loopAnnoun ) );
		Profile.Instance.treasureAnnoun.AddRange ( Data.CreateList<AnnounData> ( getInfoData.treasureAnnoun ) );
		Profile.Instance.newAct = getInfoData.newAct;
		ret = getInfoData.ret;
		// retmsg holds the reply's message text.
		retmsg = getInfoData.retmsg;
		base.HttpRequestSend ();
	}
}
