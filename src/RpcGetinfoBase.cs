/*
 * Sends "user.getInfo". The constructor serializes a GetinfoSendBase into postdata.
 * HttpRequestSend decodes the reply bytes, merges its counters and announcement lists into
 * Profile.Instance, and sets ret and retmsg before calling the base method.
 */
using System.Collections.Generic;
using UnityEngine;

public class RpcGetinfoBase : RpcBase
{
	public GetinfoSendBase sendData;
	
	public GetinfoReturnBase getInfoData;
	
	
	
	public RpcGetinfoBase ()
	{
		sendData = new GetinfoSendBase();
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single; 
	
		method = "user.getInfo";
		postdata = serial(sendData);

		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<GetinfoReturnBase>(bytes);
		Debug.Log(method + " RESULT " + getInfoData);

		// The counts are added, not assigned: a profile at 3 new mails and a reply carrying 2
		// leaves newMailNumber at 5.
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
