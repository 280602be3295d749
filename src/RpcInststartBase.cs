/*
 * Sends one stageId to "user.instStart". The constructor serializes the request. The reply handler
 * adds the reply's mail, FS mail and friend counts to Profile.Instance, appends its announcements,
 * and sets newAct, ret and retmsg.
 */
using System.Collections.Generic;
using UnityEngine;

public class RpcInststartBase : RpcBase
{
	public InststartSendBase sendData;
	
	public InststartReturnBase getInfoData;
	
	
	
	public RpcInststartBase (int stageId)
	{
		sendData = new InststartSendBase();
		// stageId is assigned before serial is called below, since the constructor is the only
		// place in this class where postdata is built.
		sendData.stageId = stageId;
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single; 
	
		method = "user.instStart";
		postdata = serial(sendData);

		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<InststartReturnBase>(bytes);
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


		base.HttpRequestSend ();
	}
}
