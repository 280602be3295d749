/*
 * Sends klsso, klperson and serverId to "user.login" in a LoginSendBase that is serialized during
 * construction. The LoginReturnBase reply goes through the same profile merge of counters,
 * announcement lists and newAct, and then ret and retmsg are copied before RpcBase takes over.
 */
using System.Collections.Generic;
using UnityEngine;

public class RpcLoginBase : RpcBase
{
	public LoginSendBase sendData;
	
	public LoginReturnBase getInfoData;
	
	
	
	public RpcLoginBase (string klsso, string klperson, int serverId)
	{
		sendData = new LoginSendBase();
		sendData.klsso = klsso;
		sendData.klperson = klperson;
		sendData.serverId = serverId;
		sendData.reconnect = reconnect;
		// single is read from Profile.Instance here, at construction time, not when the reply
		// arrives.
		sendData.single = Profile.Instance.single; 
	
		method = "user.login";
		postdata = serial(sendData);

		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<LoginReturnBase>(bytes);
		Debug.Log(method + " RESULT " + getInfoData);

		Profile.Instance.newMailNumber += getInfoData.newMailNumber;
		Profile.Instance.newFSMailNumber += getInfoData.newFSMailNumber;
		Profile.Instance.newFriendNumber += getInfoData.newFriendNum;
		Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
		Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
		Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
		// newAct is overwritten, while the counters above are added to whatever the profile held
		// before this login.
		Profile.Instance.newAct = getInfoData.newAct;

		ret = getInfoData.ret;
		retmsg = getInfoData.retmsg;


		base.HttpRequestSend ();
	}
}
