/*
 * Sends user.setEquipByHeroId, pairing an int heroId with equipIdStr. Construction logs and
 * serializes the request. The reply handler decodes bytes, merges its common fields into the
 * shared Profile.Instance and records ret and retmsg before the base class runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcSetequipbyheroidBase : RpcBase {

	public SetequipbyheroidSendBase sendData;

	public SetequipbyheroidReturnBase getInfoData;

	/// <summary>
	/// heroId is an int in this request, and equipIdStr is passed through untouched.
	/// </summary>
	public RpcSetequipbyheroidBase ( int heroId, string equipIdStr ) {
		sendData = new SetequipbyheroidSendBase();
		sendData.heroId = heroId;
		sendData.equipIdStr = equipIdStr;
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single;
		method = "user.setEquipByHeroId";
		postdata = RpcBase.serial<SetequipbyheroidSendBase>(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData 					= RpcBase.deserial<SetequipbyheroidReturnBase>(bytes);
		Debug.Log (method + " RESULT " + getInfoData);
		Profile.Instance.newMailNumber			+= getInfoData.newMailNumber;
		Profile.Instance.newFSMailNumber		+= getInfoData.newFSMailNumber;
		Profile.Instance.newFriendNumber		+= getInfoData.newFriendNum;
		// Each list receives the reply's entries on top of what it already holds.
		Profile.Instance.announ.AddRange( Data.CreateList<AnnounData>( getInfoData.announ ) );
		Profile.Instance.loopAnnoun.AddRange ( Data.CreateList<AnnounData> ( getInfoData.loopAnnoun ) );
		Profile.Instance.treasureAnnoun.AddRange ( Data.CreateList<AnnounData> ( getInfoData.treasureAnnoun ) );
		Profile.Instance.newAct = getInfoData.newAct;
		ret = getInfoData.ret;
		retmsg = getInfoData.retmsg;
		// The base call comes after all profile updates, so anything it does sees the merged
		// state.
		base.HttpRequestSend ();
	}
}
