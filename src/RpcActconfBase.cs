/*
 * Builds the activity-configuration request and reads its reply. The constructor serializes
 * sendData into postdata. HttpRequestSend decodes the reply bytes into getInfoData, folds the
 * reply's notice counts, announcements and newAct flag into Profile, and hands ret and retmsg on
 * to RpcBase.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcActconfBase : RpcBase
{
	public ActconfSendBase sendData;
	public ActconfReturnBase getInfoData;

	/// <summary>
	/// The act name is not known from the client code; "user.actConf" is this project's choice.
	/// </summary>
	public RpcActconfBase()
	{
		sendData = new ActconfSendBase();
		sendData.reconnect = reconnect; sendData.single = Profile.Instance.single;
		method = "user.actConf";
		postdata = serial(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<ActconfReturnBase>(bytes);
		Debug.Log(method + " RESULT " + getInfoData);
		// The counts are added to the profile's totals and the announcement lists are appended to,
		// so several replies add up rather than overwrite each other.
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
