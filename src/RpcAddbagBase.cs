/*
 * Sends a "user.addBag" request carrying a type value. When the reply arrives, it adds the
 * server's notification counts and announcement lists to the shared Profile, then lets RpcBase
 * raise the data-ready event. Callers start it through the inherited GetRequest.
 */
using UnityEngine;

public class RpcAddbagBase : RpcBase
{
	public AddbagSendBase sendData   ;
	public AddbagReturnBase getInfoData ;
	public RpcAddbagBase ( int type) : base()
	{
			sendData = new AddbagSendBase() ;
		sendData.type = type;
		// reconnect is still 0 here, because the empty RpcBase constructor sets nothing before
		// this line runs.
		sendData.reconnect = this.reconnect;
		sendData.single=Profile.Instance.single;
		method = "user.addBag";
		postdata = RpcBase.serial<AddbagSendBase>(sendData);
		Debug.Log(method+" SEND "+sendData) ;
	}
	public override void HttpRequestSend()
	{
		getInfoData = RpcBase.deserial<AddbagReturnBase>(bytes) ;
		Debug.Log(method+" RESULT "+getInfoData);
		// The counts are added to the existing totals, not replaced, so unread numbers build up
		// across calls; newAct below is overwritten instead.
		Profile.Instance.newMailNumber = Profile.Instance.newMailNumber + getInfoData.newMailNumber;
Profile.Instance.newFSMailNumber = Profile.Instance.newFSMailNumber + getInfoData.newFSMailNumber;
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
