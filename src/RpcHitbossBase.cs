/*
 * Sends friendId, adventureId and property to "user.hitBoss" in a HitbossSendBase that is
 * serialized during construction. HttpRequestSend decodes the reply, merges its counts and
 * announcement lists into Profile.Instance, and records ret and retmsg.
 */
using System.Collections.Generic;
using UnityEngine;

public class RpcHitbossBase : RpcBase
{
	public HitbossSendBase sendData;
	
	public HitbossReturnBase getInfoData;
	
	
	
	public RpcHitbossBase (int friendId, int adventureId, int property)
	{
		sendData = new HitbossSendBase();
		// The three arguments are stored unchanged and nothing here checks their range, so they
		// reach postdata as passed.
		sendData.friendId = friendId;
		sendData.adventureId = adventureId;
		sendData.property = property;
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single; 
	
		method = "user.hitBoss";
		postdata = serial(sendData);

		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<HitbossReturnBase>(bytes);
		Debug.Log(method + " RESULT " + getInfoData);

		Profile.Instance.newMailNumber += getInfoData.newMailNumber;
		Profile.Instance.newFSMailNumber += getInfoData.newFSMailNumber;
		Profile.Instance.newFriendNumber += getInfoData.newFriendNum;
		Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
		Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
		Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
		Profile.Instance.newAct = getInfoData.newAct;

		ret = getInfoData.ret;
		retmsg = getInfoData.retmsg;


		// Runs last, after the profile updates and the ret and retmsg copies.
		base.HttpRequestSend ();
	}
}
