/*
 * Sends user.setFormation with playId, playFormation and three heroId and musouSkill pairs, all
 * serialized together in the constructor. The reply handler decodes bytes, logs the result, merges
 * counters, announcements and newAct into Profile.Instance and stores ret and retmsg.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcSetformationBase : RpcBase {

	public SetformationSendBase sendData;

	public SetformationReturnBase getInfoData;

	/// <summary>
	/// The three slots are positional: heroId_1 goes with musouSkill_1, and so on up to the third
	/// pair.
	/// </summary>
	public RpcSetformationBase ( int playId, int playFormation, string heroId_1, int musouSkill_1, string heroId_2, int musouSkill_2, string heroId_3, int musouSkill_3 ) {
		sendData = new SetformationSendBase();
		sendData.playId = playId;
		sendData.playFormation = playFormation;
		sendData.heroId_1 = heroId_1;
		sendData.musouSkill_1 = musouSkill_1;
		sendData.heroId_2 = heroId_2;
		sendData.musouSkill_2 = musouSkill_2;
		sendData.heroId_3 = heroId_3;
		sendData.musouSkill_3 = musouSkill_3;
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single;
		method = "user.setFormation";
		// postdata is built only after all eight arguments plus reconnect and single are set.
		postdata = RpcBase.serial<SetformationSendBase>(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData 					= RpcBase.deserial<SetformationReturnBase>(bytes);
		Debug.Log (method + " RESULT " + getInfoData);
		// A reply value of 1 on a stored 0 leaves 1; counts accumulate across calls.
		Profile.Instance.newMailNumber			+= getInfoData.newMailNumber;
		Profile.Instance.newFSMailNumber		+= getInfoData.newFSMailNumber;
		Profile.Instance.newFriendNumber		+= getInfoData.newFriendNum;
		Profile.Instance.announ.AddRange( Data.CreateList<AnnounData>( getInfoData.announ ) );
		Profile.Instance.loopAnnoun.AddRange ( Data.CreateList<AnnounData> ( getInfoData.loopAnnoun ) );
		Profile.Instance.treasureAnnoun.AddRange ( Data.CreateList<AnnounData> ( getInfoData.treasureAnnoun ) );
		Profile.Instance.newAct = getInfoData.newAct;
		ret = getInfoData.ret;
		retmsg = getInfoData.retmsg;
		base.HttpRequestSend ();
	}
}
