/*
 * Sends user.strenEquip with an int id and a mid string. postdata is built once, in the
 * constructor. HttpRequestSend decodes the reply into getInfoData, adds its counts to Profile,
 * appends its announcements, and sets ret and retmsg before the base call.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcStrenequipBase : RpcBase
{
	public StrenequipSendBase sendData;
	public StrenequipReturnBase getInfoData;

	public RpcStrenequipBase(int id, string mid)
	{
		sendData = new StrenequipSendBase();
		sendData.id = id; sendData.mid = mid; sendData.reconnect = reconnect; sendData.single = Profile.Instance.single;
		method = "user.strenEquip";
		postdata = serial(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<StrenequipReturnBase>(bytes);
		Debug.Log(method + " RESULT " + getInfoData);
        // The count is added, not assigned: 1 new mail on a stored 4 gives 5.
        Profile.Instance.newMailNumber += getInfoData.newMailNumber;
		Profile.Instance.newFSMailNumber += getInfoData.newFSMailNumber;
		Profile.Instance.newFriendNumber += getInfoData.newFriendNum;
		Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
		Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
		Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
		Profile.Instance.newAct = getInfoData.newAct;
	    // This is copied before base.HttpRequestSend, so the status is set when it runs.
	    ret = getInfoData.ret;
	    retmsg = getInfoData.retmsg;
		base.HttpRequestSend();
	}

}
