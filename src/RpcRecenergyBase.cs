/*
 * Builds a user.recEnergy request that carries only the reconnect and single values. On reply it
 * folds the decoded counters, announcement lists and newAct into Profile.Instance, then copies ret
 * and retmsg before running the base handler.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcRecenergyBase : RpcBase {

	public RecenergySendBase sendData;

	public RecenergyReturnBase getInfoData;

	public RpcRecenergyBase ( ) {
		sendData = new RecenergySendBase();
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single;
		method = "user.recEnergy";
		postdata = RpcBase.serial<RecenergySendBase>(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData 					= RpcBase.deserial<RecenergyReturnBase>(bytes);
		Debug.Log (method + " RESULT " + getInfoData);
		Profile.Instance.newMailNumber			+= getInfoData.newMailNumber;
		Profile.Instance.newFSMailNumber		+= getInfoData.newFSMailNumber;
		Profile.Instance.newFriendNumber		+= getInfoData.newFriendNum;
		// AddRange appends, so entries from earlier replies stay in these lists; nothing here
		// clears them.
		Profile.Instance.announ.AddRange( Data.CreateList<AnnounData>( getInfoData.announ ) );
		Profile.Instance.loopAnnoun.AddRange ( Data.CreateList<AnnounData> ( getInfoData.loopAnnoun ) );
		Profile.Instance.treasureAnnoun.AddRange ( Data.CreateList<AnnounData> ( getInfoData.treasureAnnoun ) );
		Profile.Instance.newAct = getInfoData.newAct;
		ret = getInfoData.ret;
		retmsg = getInfoData.retmsg;
		base.HttpRequestSend ();
	}
}
