/*
 * Calls "user.getMysteryFree" with a payload of only reconnect and single. The reply is unpacked
 * into a GetmysteryfreeReturnBase, and its mail, friend and announcement data are merged into the
 * shared Profile.Instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class RpcGetmysteryfreeBase : RpcBase
{
	public GetmysteryfreeSendBase sendData;
	
	public GetmysteryfreeReturnBase getInfoData;
	
	
	
	public RpcGetmysteryfreeBase ()
	{
		sendData = new GetmysteryfreeSendBase();
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single; 
	
		method = "user.getMysteryFree";
		// postdata is built here from sendData as it stands, so any request field has to be set on
		// sendData before this line.
		postdata = serial(sendData);

		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<GetmysteryfreeReturnBase>(bytes);
		Debug.Log(method + " RESULT " + getInfoData);

		Profile.Instance.newMailNumber += getInfoData.newMailNumber;
		Profile.Instance.newFSMailNumber += getInfoData.newFSMailNumber;
		Profile.Instance.newFriendNumber += getInfoData.newFriendNum;
		// AddRange appends, so announcements from earlier replies stay in the list alongside the
		// new ones.
		Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
		Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
		Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
		Profile.Instance.newAct = getInfoData.newAct;

		ret = getInfoData.ret;
		retmsg = getInfoData.retmsg;


		base.HttpRequestSend ();
	}
}
