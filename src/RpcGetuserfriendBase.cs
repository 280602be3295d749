/*
 * Requests "user.getUserFriend". HttpRequestSend deserializes the reply into a
 * GetuserfriendReturnBase, logs it, adds its mail, FS mail and friend counts to Profile.Instance,
 * appends the announcements, replaces newAct, and records ret and retmsg.
 */
using System.Collections.Generic;
using UnityEngine;

public class RpcGetuserfriendBase : RpcBase
{
	public GetuserfriendSendBase sendData;
	
	public GetuserfriendReturnBase getInfoData;
	
	
	
	public RpcGetuserfriendBase ()
	{
		sendData = new GetuserfriendSendBase();
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single; 
	
		method = "user.getUserFriend";
		postdata = serial(sendData);

		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<GetuserfriendReturnBase>(bytes);
		Debug.Log(method + " RESULT " + getInfoData);

		Profile.Instance.newMailNumber += getInfoData.newMailNumber;
		Profile.Instance.newFSMailNumber += getInfoData.newFSMailNumber;
		// The reply field is newFriendNum while the profile field is newFriendNumber, so both
		// names must stay matched here.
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
