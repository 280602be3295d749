/*
 * Reports a boss fight through "user.bossBattle" with hit and forceout values. The reply is
 * decoded and merged into Profile in the same order as the other Rpc classes, and then RpcBase
 * notifies listeners.
 */
using UnityEngine;

public class RpcBossbattleBase : RpcBase
{
	public BossbattleSendBase sendData   ;
	public BossbattleReturnBase getInfoData ;
	public RpcBossbattleBase ( int hit,  int forceout) : base()
	{
			sendData = new BossbattleSendBase() ;
		sendData.hit = hit;
sendData.forceout = forceout;
		sendData.reconnect = this.reconnect;
		sendData.single=Profile.Instance.single;
		method = "user.bossBattle";
		postdata = RpcBase.serial<BossbattleSendBase>(sendData);
		Debug.Log(method+" SEND "+sendData) ;
	}
	public override void HttpRequestSend()
	{
		// If decoding throws, base.HttpRequestSend below never runs, so neither the event nor the
		// hiding of the wait icon happens.
		getInfoData = RpcBase.deserial<BossbattleReturnBase>(bytes) ;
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
		base.HttpRequestSend();
	}
}
