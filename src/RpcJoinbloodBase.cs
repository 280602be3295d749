/*
 * Calls the method string "user.JoinBlood" with a payload of only reconnect and single. The
 * decoded JoinbloodReturnBase feeds the profile counters and announcement lists, and its ret and
 * retmsg are stored before the base call.
 */
using System.Collections.Generic;
using UnityEngine;

public class RpcJoinbloodBase : RpcBase
{
	public JoinbloodSendBase sendData;
	
	public JoinbloodReturnBase getInfoData;
	
	
	
	public RpcJoinbloodBase ()
	{
		sendData = new JoinbloodSendBase();
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single; 
	
		method = "user.JoinBlood";
		postdata = serial(sendData);

		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<JoinbloodReturnBase>(bytes);
		Debug.Log(method + " RESULT " + getInfoData);

		// The counts accumulate in the shared profile, so a reply carrying 2 on top of 1 already
		// held leaves newMailNumber at 3.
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
