/*
 * Sends user.zodiacClearCD, carrying only reconnect and single. HttpRequestSend decodes the reply
 * into getInfoData, adds its notice counts to Profile, appends its announcements, and copies the
 * status before the base runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcZodiacclearcdBase : RpcBase
{
	public ZodiacclearcdSendBase sendData;
	public ZodiacclearcdReturnBase getInfoData;

	public RpcZodiacclearcdBase()
	{
		sendData = new ZodiacclearcdSendBase();
		sendData.reconnect = reconnect; sendData.single = Profile.Instance.single;
		method = "user.zodiacClearCD";
		postdata = serial(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<ZodiacclearcdReturnBase>(bytes);
		Debug.Log(method + " RESULT " + getInfoData);
        Profile.Instance.newMailNumber += getInfoData.newMailNumber;
        Profile.Instance.newFSMailNumber += getInfoData.newFSMailNumber;
        Profile.Instance.newFriendNumber += getInfoData.newFriendNum;
        Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
        Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
        Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
        // newAct is replaced by each reply, not added to.
        Profile.Instance.newAct = getInfoData.newAct;
	    // This is set before the base call, so the status is ready when the base runs.
	    ret = getInfoData.ret;
	    retmsg = getInfoData.retmsg;
		base.HttpRequestSend();
	}

}
