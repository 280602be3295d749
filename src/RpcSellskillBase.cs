/*
 * Sends user.sellSkill with skillIdStr. The reply is decoded from bytes, logged, and merged into
 * the shared Profile.Instance before the base handler runs with ret and retmsg already filled.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcSellskillBase : RpcBase {

	public SellskillSendBase sendData;

	public SellskillReturnBase getInfoData;

	public RpcSellskillBase ( string skillIdStr ) {
		sendData = new SellskillSendBase();
		sendData.skillIdStr = skillIdStr;
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single;
		method = "user.sellSkill";
		// postdata is serialized here, so sendData must be complete before this line.
		postdata = RpcBase.serial<SellskillSendBase>(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData 					= RpcBase.deserial<SellskillReturnBase>(bytes);
		Debug.Log (method + " RESULT " + getInfoData);
		// Each counter grows by the reply's value, so a stored 4 plus a reply of 1 becomes 5.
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
