/*
 * Ends a "user.bloodEnd" run, sending a ret value and a forceout flag. It merges the reply's
 * counters and announcements into Profile, then lets RpcBase notify listeners.
 */
using UnityEngine;

public class RpcBloodendBase : RpcBase
{
	public BloodendSendBase sendData   ;
	public BloodendReturnBase getInfoData ;
	public RpcBloodendBase ( int ret,  int forceout) : base()
	{
			sendData = new BloodendSendBase() ;
		// This ret is the constructor parameter stored in the request; the inherited field set in
		// HttpRequestSend comes from the reply instead.
		sendData.ret = ret;
sendData.forceout = forceout;
		sendData.reconnect = this.reconnect;
		sendData.single=Profile.Instance.single;
		method = "user.bloodEnd";
		postdata = RpcBase.serial<BloodendSendBase>(sendData);
		Debug.Log(method+" SEND "+sendData) ;
	}
	public override void HttpRequestSend()
	{
		getInfoData = RpcBase.deserial<BloodendReturnBase>(bytes) ;
		Debug.Log(method+" RESULT "+getInfoData);
		Profile.Instance.newMailNumber = Profile.Instance.newMailNumber + getInfoData.newMailNumber;
Profile.Instance.newFSMailNumber = Profile.Instance.newFSMailNumber + getInfoData.newFSMailNumber;
Profile.Instance.newFriendNumber = Profile.Instance.newFriendNumber + getInfoData.newFriendNum;
Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
Profile.Instance.newAct = getInfoData.newAct;
// this.ret refers to the inherited protected field, not to the request's ret.
this.ret = getInfoData.ret;
this.retmsg = getInfoData.retmsg;
		base.HttpRequestSend();
	}
}
