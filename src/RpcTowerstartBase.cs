/*
 * Sends user.towerStart with a tower level. Construction builds and serializes the request.
 * HttpRequestSend turns bytes into getInfoData, adds its notice counts to the shared Profile,
 * appends its announcements, and sets the status before the base call.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcTowerstartBase : RpcBase
{
	public TowerstartSendBase sendData;
	public TowerstartReturnBase getInfoData;

	public RpcTowerstartBase(int towerLevel)
	{
		sendData = new TowerstartSendBase();
		// reconnect is taken from the base at construction, so a change to it after this point is
		// not sent.
		sendData.towerLevel = towerLevel; sendData.reconnect = reconnect; sendData.single = Profile.Instance.single;
		method = "user.towerStart";
		postdata = serial(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<TowerstartReturnBase>(bytes);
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
