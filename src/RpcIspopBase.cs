using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sends an integer type to "user.isPop" and decodes the answer into an IspopReturnBase. Its
/// counters and announcements are merged into Profile.Instance, and ret and retmsg are copied onto
/// this object.
/// </summary>
public class RpcIspopBase : RpcBase
{
	public IspopSendBase sendData;
	
	public IspopReturnBase getInfoData;
	
	
	
	public RpcIspopBase (int type)
	{
		sendData = new IspopSendBase();
		// type is copied as given, and no value is rejected here.
		sendData.type = type;
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single; 
	
		method = "user.isPop";
		postdata = serial(sendData);

		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<IspopReturnBase>(bytes);
		Debug.Log(method + " RESULT " + getInfoData);

		Profile.Instance.newMailNumber += getInfoData.newMailNumber;
		Profile.Instance.newFSMailNumber += getInfoData.newFSMailNumber;
		Profile.Instance.newFriendNumber += getInfoData.newFriendNum;
		// Each announcement list is converted with Data.CreateList and appended, so repeated calls
		// add further entries.
		Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
		Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
		Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
		Profile.Instance.newAct = getInfoData.newAct;

		ret = getInfoData.ret;
		retmsg = getInfoData.retmsg;


		base.HttpRequestSend ();
	}
}
