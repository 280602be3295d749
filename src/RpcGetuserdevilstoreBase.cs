/*
 * Issues "user.getUserDevilStore". On reply it merges notification counts and announcement lists
 * into the shared Profile.Instance, so the effect lasts beyond this object. ret and retmsg from
 * the GetuserdevilstoreReturnBase are copied before the base call.
 */
using System.Collections.Generic;
using UnityEngine;

public class RpcGetuserdevilstoreBase : RpcBase
{
	public GetuserdevilstoreSendBase sendData;
	
	public GetuserdevilstoreReturnBase getInfoData;
	
	
	
	public RpcGetuserdevilstoreBase ()
	{
		sendData = new GetuserdevilstoreSendBase();
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single; 
	
		method = "user.getUserDevilStore";
		postdata = serial(sendData);

		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<GetuserdevilstoreReturnBase>(bytes);
		Debug.Log(method + " RESULT " + getInfoData);

		Profile.Instance.newMailNumber += getInfoData.newMailNumber;
		Profile.Instance.newFSMailNumber += getInfoData.newFSMailNumber;
		Profile.Instance.newFriendNumber += getInfoData.newFriendNum;
		// Announcements pile up across requests, because nothing in this class clears announ,
		// loopAnnoun or treasureAnnoun.
		Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
		Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
		Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
		Profile.Instance.newAct = getInfoData.newAct;

		ret = getInfoData.ret;
		retmsg = getInfoData.retmsg;


		base.HttpRequestSend ();
	}
}
