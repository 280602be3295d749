/*
 * Starts a "user.bloodStart" run against an enemy id with a hero buff string. The reply updates
 * Profile's notification counts and announcement lists before RpcBase raises the data-ready event.
 */
using UnityEngine;

public class RpcBloodstartBase : RpcBase
{
	public BloodstartSendBase sendData   ;
	public BloodstartReturnBase getInfoData ;
	public RpcBloodstartBase ( int enemyId,  string heroBuffs) : base()
	{
			sendData = new BloodstartSendBase() ;
		sendData.enemyId = enemyId;
sendData.heroBuffs = heroBuffs;
		sendData.reconnect = this.reconnect;
		// single is read from Profile when the object is built, so the value sent is the one
		// current at construction, not at send time.
		sendData.single=Profile.Instance.single;
		method = "user.bloodStart";
		postdata = RpcBase.serial<BloodstartSendBase>(sendData);
		Debug.Log(method+" SEND "+sendData) ;
	}
	public override void HttpRequestSend()
	{
		// Runs only after RpcBase has matched the gzip header, so bytes is never the plain-text
		// error reply.
		getInfoData = RpcBase.deserial<BloodstartReturnBase>(bytes) ;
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
