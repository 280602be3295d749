/*
 * Sends user.setSkillByHeroId with a hero id and a skill id string. The constructor serializes the
 * send object to postdata. HttpRequestSend decodes bytes into getInfoData, folds its notices into
 * the shared Profile, copies the status and then hands over to the base.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcSetskillbyheroidBase : RpcBase
{
	public SetskillbyheroidSendBase sendData;
	public SetskillbyheroidReturnBase getInfoData;

	public RpcSetskillbyheroidBase(int heroId, string skillIds)
	{
		sendData = new SetskillbyheroidSendBase();
		// reconnect is read from the base when the request is built, so a later change to it is
		// not sent.
		sendData.heroId = heroId; sendData.skillIds = skillIds; sendData.reconnect = reconnect; sendData.single = Profile.Instance.single;
		method = "user.setSkillByHeroId";
		postdata = serial(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<SetskillbyheroidReturnBase>(bytes);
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
		base.HttpRequestSend();
	}
}
