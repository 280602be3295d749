/*
 * Issues a user.refreshMystery request carrying only reconnect and single. On reply it merges
 * newMailNumber, newFSMailNumber, newFriendNum, three announcement lists and newAct into
 * Profile.Instance before the base handler runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcRefreshmysteryBase : RpcBase {

	public RefreshmysterySendBase sendData;

	public RefreshmysteryReturnBase getInfoData;

	public RpcRefreshmysteryBase ( ) {
		sendData = new RefreshmysterySendBase();
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single;
		method = "user.refreshMystery";
		postdata = RpcBase.serial<RefreshmysterySendBase>(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData 					= RpcBase.deserial<RefreshmysteryReturnBase>(bytes);
		Debug.Log (method + " RESULT " + getInfoData);
		Profile.Instance.newMailNumber			+= getInfoData.newMailNumber;
		Profile.Instance.newFSMailNumber		+= getInfoData.newFSMailNumber;
		Profile.Instance.newFriendNumber		+= getInfoData.newFriendNum;
		// Data.CreateList builds AnnounData items from the reply's announ field, and they are
		// appended to the profile list, so repeated replies accumulate entries.
		Profile.Instance.announ.AddRange( Data.CreateList<AnnounData>( getInfoData.announ ) );
		Profile.Instance.loopAnnoun.AddRange ( Data.CreateList<AnnounData> ( getInfoData.loopAnnoun ) );
		Profile.Instance.treasureAnnoun.AddRange ( Data.CreateList<AnnounData> ( getInfoData.treasureAnnoun ) );
		Profile.Instance.newAct = getInfoData.newAct;
		ret = getInfoData.ret;
		retmsg = getInfoData.retmsg;
		base.HttpRequestSend ();
	}
}
