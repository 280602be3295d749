/*
 * Sends a "user.buyItem" request with a goods id, a number and an adventure id. The reply's
 * notification counts and announcements are merged into Profile before RpcBase notifies listeners.
 */
using UnityEngine;

public class RpcBuyitemBase : RpcBase
{
	public BuyitemSendBase sendData   ;
	public BuyitemReturnBase getInfoData ;
	public RpcBuyitemBase ( int goodsId,  int number,  int adventureId) : base()
	{
			sendData = new BuyitemSendBase() ;
		sendData.goodsId = goodsId;
sendData.number = number;
sendData.adventureId = adventureId;
		sendData.reconnect = this.reconnect;
		sendData.single=Profile.Instance.single;
		method = "user.buyItem";
		postdata = RpcBase.serial<BuyitemSendBase>(sendData);
		Debug.Log(method+" SEND "+sendData) ;
	}
	public override void HttpRequestSend()
	{
		getInfoData = RpcBase.deserial<BuyitemReturnBase>(bytes) ;
		Debug.Log(method+" RESULT "+getInfoData);
		Profile.Instance.newMailNumber = Profile.Instance.newMailNumber + getInfoData.newMailNumber;
Profile.Instance.newFSMailNumber = Profile.Instance.newFSMailNumber + getInfoData.newFSMailNumber;
// For example, newFriendNumber 0 plus a reply newFriendNum of 2 gives 2; a reply of 0 leaves the
// total unchanged.
Profile.Instance.newFriendNumber = Profile.Instance.newFriendNumber + getInfoData.newFriendNum;
Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
Profile.Instance.newAct = getInfoData.newAct;
this.ret = getInfoData.ret;
this.retmsg = getInfoData.retmsg;
		base.HttpRequestSend();
	}
}
