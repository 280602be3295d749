/*
 * Sends user.sellEquip with equipIdStr as given. After the reply it merges counters, announcements
 * and newAct into Profile.Instance and keeps the decoded reply in getInfoData.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcSellequipBase : RpcBase {

	public SellequipSendBase sendData;

	public SellequipReturnBase getInfoData;

	public RpcSellequipBase ( string equipIdStr ) {
		sendData = new SellequipSendBase();
		// equipIdStr is stored as given, with no parsing or null check here.
		sendData.equipIdStr = equipIdStr;
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single;
		method = "user.sellEquip";
		postdata = RpcBase.serial<SellequipSendBase>(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData 					= RpcBase.deserial<SellequipReturnBase>(bytes);
		Debug.Log (method + " RESULT " + getInfoData);
		// Counters are incremented, so a reply value of 2 on a stored 1 gives 3.
		Profile.Instance.newMailNumber			+= getInfoData.newMailNumber;
		Profile.Instance.newFSMailNumber		+= getInfoData.newFSMailNumber;
		Profile.Instance.newFriendNumber		+= getInfoData.newFriendNum;
		Profile.Instance.announ.AddRange( Data.CreateList<AnnounData>( getInfoData.announ ) );
		Profile.Instance.loopAnnoun.AddRange ( Data.CreateList<AnnounData> ( getInfoData.loopAnnoun ) );
		Profile.Instance.treasureAnnoun.AddRange ( Data.CreateList<AnnounData> ( getInfoData.treasureAnnoun ) );
		Profile.Instance.newAct = getInfoData.newAct;
		// Copying ret and retmsg before the base call puts the reply's status on this object when
		// the base handler runs.
		ret = getInfoData.ret;
		retmsg = getInfoData.retmsg;
		base.HttpRequestSend ();
	}
}
