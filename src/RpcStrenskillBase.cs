/*
 * Sends user.strenSkill with a skill id and an mSkillId string. The send object is serialized into
 * postdata at construction. HttpRequestSend decodes bytes, merges its mail, friend and
 * announcement data into the shared Profile, and copies ret and retmsg before the base runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcStrenskillBase : RpcBase
{
	public StrenskillSendBase sendData;
	public StrenskillReturnBase getInfoData;

	public RpcStrenskillBase(int skillId, string mSkillId)
	{
		sendData = new StrenskillSendBase();
		// reconnect and single are read when the request is built, so their values at that moment
		// are what go into postdata.
		sendData.skillId = skillId; sendData.mSkillId = mSkillId; sendData.reconnect = reconnect; sendData.single = Profile.Instance.single;
		method = "user.strenSkill";
		postdata = serial(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<StrenskillReturnBase>(bytes);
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
