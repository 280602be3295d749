/*
 * Sends user.recharge with a goods id and an order id, serialized once in the constructor. The
 * reply handler merges the server's counters and announcements into Profile.Instance and stores
 * ret and retmsg.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcRechargeBase : RpcBase {

	public RechargeSendBase sendData;

	public RechargeReturnBase getInfoData;

	public RpcRechargeBase ( int goodsId, string orderId ) {
		sendData = new RechargeSendBase();
		sendData.goodsId = goodsId;
		sendData.orderId = orderId;
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single;
		method = "user.recharge";
		// postdata is built from sendData at this point, so goodsId, orderId, reconnect and single
		// must all be assigned before this line.
		postdata = RpcBase.serial<RechargeSendBase>(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData 					= RpcBase.deserial<RechargeReturnBase>(bytes);
		Debug.Log (method + " RESULT " + getInfoData);
		Profile.Instance.newMailNumber			+= getInfoData.newMailNumber;
		Profile.Instance.newFSMailNumber		+= getInfoData.newFSMailNumber;
		Profile.Instance.newFriendNumber		+= getInfoData.newFriendNum;
		Profile.Instance.announ.AddRange( Data.CreateList<AnnounData>( getInfoData.announ ) );
		Profile.Instance.loopAnnoun.AddRange ( Data.CreateList<AnnounData> ( getInfoData.loopAnnoun ) );
		Profile.Instance.treasureAnnoun.AddRange ( Data.CreateList<AnnounData> ( getInfoData.treasureAnnoun ) );
		Profile.Instance.newAct = getInfoData.newAct;
		// ret and retmsg are copied before the base call, so they are already set when it runs.
		ret = getInfoData.ret;
		retmsg = getInfoData.retmsg;
		base.HttpRequestSend ();
	}
}
