/*
 * Sends stageId, win, score, exp, spirit and forceout to "user.instFight". The six values are
 * copied into an InstfightSendBase, which is serialized in the constructor. The reply's counters
 * and announcement lists are then merged into Profile.Instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class RpcInstfightBase : RpcBase
{
	public InstfightSendBase sendData;
	
	public InstfightReturnBase getInfoData;
	
	
	
	public RpcInstfightBase (int stageId, int win, int score, int exp, int spirit, int forceout)
	{
		sendData = new InstfightSendBase();
		sendData.stageId = stageId;
		// win and forceout are plain int values passed straight through, and this class puts no
		// limits on any of the six.
		sendData.win = win;
		sendData.score = score;
		sendData.exp = exp;
		sendData.spirit = spirit;
		sendData.forceout = forceout;
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single; 
	
		method = "user.instFight";
		postdata = serial(sendData);

		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<InstfightReturnBase>(bytes);
		Debug.Log(method + " RESULT " + getInfoData);

		Profile.Instance.newMailNumber += getInfoData.newMailNumber;
		Profile.Instance.newFSMailNumber += getInfoData.newFSMailNumber;
		Profile.Instance.newFriendNumber += getInfoData.newFriendNum;
		Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
		Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
		Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
		Profile.Instance.newAct = getInfoData.newAct;

		ret = getInfoData.ret;
		// ret and retmsg come from the decoded reply, so they are only set once bytes has been
		// deserialized above.
		retmsg = getInfoData.retmsg;


		base.HttpRequestSend ();
	}
}
