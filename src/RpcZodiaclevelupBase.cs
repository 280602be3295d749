/*
 * Sends user.zodiacLevelUp, with no arguments beyond reconnect and single. The reply is decoded in
 * HttpRequestSend. Its counters are summed into Profile, its announcements appended, and its
 * status copied before the base call.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcZodiaclevelupBase : RpcBase
{
	public ZodiaclevelupSendBase sendData;
	public ZodiaclevelupReturnBase getInfoData;

	public RpcZodiaclevelupBase()
	{
		sendData = new ZodiaclevelupSendBase();
		// reconnect is read from the base when the request is built, so the value it has then is
		// the one serialized.
		sendData.reconnect = reconnect; sendData.single = Profile.Instance.single;
		method = "user.zodiacLevelUp";
		postdata = serial(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<ZodiaclevelupReturnBase>(bytes);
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
		base.HttpRequestSend();
	}
}
