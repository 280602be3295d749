/*
 * Sends user.treasure with num and buyNum. The constructor serializes them into postdata along
 * with reconnect and single. HttpRequestSend decodes the reply, adds its counts to Profile,
 * appends its announcements, replaces newAct, and copies the status before the base call.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcTreasureBase : RpcBase
{
	public TreasureSendBase sendData;
	public TreasureReturnBase getInfoData;

	public RpcTreasureBase(int num, int buyNum)
	{
		sendData = new TreasureSendBase();
		sendData.num = num; sendData.buyNum = buyNum; sendData.reconnect = reconnect; sendData.single = Profile.Instance.single;
		method = "user.treasure";
		postdata = serial(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<TreasureReturnBase>(bytes);
		Debug.Log(method + " RESULT " + getInfoData);
        Profile.Instance.newMailNumber += getInfoData.newMailNumber;
        Profile.Instance.newFSMailNumber += getInfoData.newFSMailNumber;
        Profile.Instance.newFriendNumber += getInfoData.newFriendNum;
        // AddRange appends, so these lists keep every announcement received so far.
        Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
        Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
        Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
        Profile.Instance.newAct = getInfoData.newAct;
	    ret = getInfoData.ret;
	    retmsg = getInfoData.retmsg;
		base.HttpRequestSend();
	}

}
