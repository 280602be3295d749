/*
 * Sends a parameterless "user.arenaAward" request whose payload holds only the reconnect flag and
 * Profile's single value. On reply it updates Profile in the same way as the other Rpc classes and
 * leaves event dispatch to RpcBase.
 */
using UnityEngine;

public class RpcArenaawardBase : RpcBase
{
	public ArenaawardSendBase sendData   ;
	public ArenaawardReturnBase getInfoData ;
	public RpcArenaawardBase () : base()
	{
			sendData = new ArenaawardSendBase() ;
		sendData.reconnect = this.reconnect;
		sendData.single=Profile.Instance.single;
		method = "user.arenaAward";
		postdata = RpcBase.serial<ArenaawardSendBase>(sendData);
		Debug.Log(method+" SEND "+sendData) ;
	}
	public override void HttpRequestSend()
	{
		getInfoData = RpcBase.deserial<ArenaawardReturnBase>(bytes) ;
		Debug.Log(method+" RESULT "+getInfoData);
		Profile.Instance.newMailNumber = Profile.Instance.newMailNumber + getInfoData.newMailNumber;
Profile.Instance.newFSMailNumber = Profile.Instance.newFSMailNumber + getInfoData.newFSMailNumber;
Profile.Instance.newFriendNumber = Profile.Instance.newFriendNumber + getInfoData.newFriendNum;
// AddRange appends, so announcements from earlier replies stay in these lists until other code
// removes them.
Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
Profile.Instance.newAct = getInfoData.newAct;
this.ret = getInfoData.ret;
this.retmsg = getInfoData.retmsg;
		base.HttpRequestSend();
	}
}
