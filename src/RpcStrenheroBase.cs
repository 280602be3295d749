/*
 * Sends user.strenHero with an int id and a mid string. The constructor serializes the request
 * once. HttpRequestSend decodes the reply, sums its notice counts into Profile, appends its
 * announcements and copies the status before calling the base.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcStrenheroBase : RpcBase
{
	public StrenheroSendBase sendData;
	public StrenheroReturnBase getInfoData;

	public RpcStrenheroBase(int id, string mid)
	{
		sendData = new StrenheroSendBase();
		sendData.id = id; sendData.mid = mid; sendData.reconnect = reconnect; sendData.single = Profile.Instance.single;
		method = "user.strenHero";
		postdata = serial(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<StrenheroReturnBase>(bytes);
		Debug.Log(method + " RESULT " + getInfoData);
        Profile.Instance.newMailNumber += getInfoData.newMailNumber;
        Profile.Instance.newFSMailNumber += getInfoData.newFSMailNumber;
        Profile.Instance.newFriendNumber += getInfoData.newFriendNum;
        // The three announcement lists grow with every reply; nothing here clears them.
        Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
        Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
        Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
        // Each reply replaces newAct rather than adding to it.
        Profile.Instance.newAct = getInfoData.newAct;
	    ret = getInfoData.ret;
	    retmsg = getInfoData.retmsg;
		base.HttpRequestSend();
	}

}
