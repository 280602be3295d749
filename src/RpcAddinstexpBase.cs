/*
 * Builds a "user.addInstExp" request carrying a hero id and a type. After the reply, it merges
 * mail, friend and announcement updates into Profile and hands off to RpcBase so listeners are
 * notified.
 */
using UnityEngine;

public class RpcAddinstexpBase : RpcBase
{
	public AddinstexpSendBase sendData   ;
	public AddinstexpReturnBase getInfoData ;
	public RpcAddinstexpBase ( int heroId,  int type) : base()
	{
			sendData = new AddinstexpSendBase() ;
		sendData.heroId = heroId;
sendData.type = type;
		sendData.reconnect = this.reconnect;
		sendData.single=Profile.Instance.single;
		method = "user.addInstExp";
		// postdata is fixed from this point on; later changes to sendData are not sent unless it
		// is serialized again.
		postdata = RpcBase.serial<AddinstexpSendBase>(sendData);
		Debug.Log(method+" SEND "+sendData) ;
	}
	public override void HttpRequestSend()
	{
		getInfoData = RpcBase.deserial<AddinstexpReturnBase>(bytes) ;
		Debug.Log(method+" RESULT "+getInfoData);
		Profile.Instance.newMailNumber = Profile.Instance.newMailNumber + getInfoData.newMailNumber;
Profile.Instance.newFSMailNumber = Profile.Instance.newFSMailNumber + getInfoData.newFSMailNumber;
Profile.Instance.newFriendNumber = Profile.Instance.newFriendNumber + getInfoData.newFriendNum;
Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
Profile.Instance.newAct = getInfoData.newAct;
this.ret = getInfoData.ret;
this.retmsg = getInfoData.retmsg;
		// The base call must come last: it dispatches the data-ready event, so listeners read
		// getInfoData and Profile only after both are filled.
		base.HttpRequestSend();
	}
}
