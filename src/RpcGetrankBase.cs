/*
 * Requests "user.getRank" for the given type, page and aroundMe values, which are copied into a
 * GetrankSendBase before it is serialized. The reply's counters and announcement lists are merged
 * into Profile.Instance, and its ret and retmsg are stored on this object.
 */
using System.Collections.Generic;
using UnityEngine;

public class RpcGetrankBase : RpcBase
{
	public GetrankSendBase sendData;
	
	public GetrankReturnBase getInfoData;
	
	
	
	public RpcGetrankBase (int type, int page, int aroundMe)
	{
		sendData = new GetrankSendBase();
		sendData.type = type;
		sendData.page = page;
		sendData.aroundMe = aroundMe;
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single; 
	
		method = "user.getRank";
		postdata = serial(sendData);

		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<GetrankReturnBase>(bytes);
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


		// ret and retmsg are assigned first, so they are already set when the base method runs.
		base.HttpRequestSend ();
	}
}
