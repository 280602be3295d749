/*
 * Sends user.upDevilStore with an index, a num and a cost. Construction serializes these into
 * postdata. HttpRequestSend decodes the reply, merges its mail, friend and announcement data into
 * the shared Profile, and sets ret and retmsg before calling the base.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcUpdevilstoreBase : RpcBase
{
	public UpdevilstoreSendBase sendData;
	public UpdevilstoreReturnBase getInfoData;

	public RpcUpdevilstoreBase(int index, int num, int cost)
	{
		sendData = new UpdevilstoreSendBase();
		sendData.index = index; sendData.num = num; sendData.cost = cost; sendData.reconnect = reconnect; sendData.single = Profile.Instance.single;
		method = "user.upDevilStore";
		postdata = serial(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<UpdevilstoreReturnBase>(bytes);
		Debug.Log(method + " RESULT " + getInfoData);
        // The count is summed: 2 new mails on a stored 1 gives 3.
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
