/*
 * Sends user.transformHero with a user hero id, a hero info id and a consume value. The
 * constructor serializes them, plus reconnect and single. HttpRequestSend decodes the reply,
 * merges its notices into Profile, and copies ret and retmsg before calling the base.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcTransformheroBase : RpcBase
{
	public TransformheroSendBase sendData;
	public TransformheroReturnBase getInfoData;

	public RpcTransformheroBase(int userHeroId, int heroInfoId, int consume)
	{
		sendData = new TransformheroSendBase();
		sendData.userHeroId = userHeroId; sendData.heroInfoId = heroInfoId; sendData.consume = consume; sendData.reconnect = reconnect; sendData.single = Profile.Instance.single;
		method = "user.transformHero";
		postdata = serial(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		// bytes must already hold the reply here; getInfoData keeps it for later handlers to read.
		getInfoData = deserial<TransformheroReturnBase>(bytes);
		Debug.Log(method + " RESULT " + getInfoData);
        Profile.Instance.newMailNumber += getInfoData.newMailNumber;
        Profile.Instance.newFSMailNumber += getInfoData.newFSMailNumber;
        Profile.Instance.newFriendNumber += getInfoData.newFriendNum;
        Profile.Instance.announ.AddRange(Data.CreateList<AnnounData>(getInfoData.announ));
        Profile.Instance.loopAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.loopAnnoun));
        Profile.Instance.treasureAnnoun.AddRange(Data.CreateList<AnnounData>(getInfoData.treasureAnnoun));
        Profile.Instance.newAct = getInfoData.newAct;
	    // This is copied before the base call, so the status is set when the base runs.
	    ret = getInfoData.ret;
	    retmsg = getInfoData.retmsg;
		base.HttpRequestSend();
	}

}
