/*
 * Sends user.sellHero for a heroId string. The constructor serializes the request once.
 * HttpRequestSend decodes bytes, logs the result, adds the new counts and announcements to
 * Profile.Instance, sets newAct and records ret and retmsg.
 */
using UnityEngine;
using System.Collections.Generic;

public class RpcSellheroBase : RpcBase {

	public SellheroSendBase sendData;

	public SellheroReturnBase getInfoData;

	public RpcSellheroBase ( string heroId ) {
		sendData = new SellheroSendBase();
		// heroId is a string in this request and is passed through without checks.
		sendData.heroId = heroId;
		sendData.reconnect = reconnect;
		sendData.single = Profile.Instance.single;
		method = "user.sellHero";
		postdata = RpcBase.serial<SellheroSendBase>(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData 					= RpcBase.deserial<SellheroReturnBase>(bytes);
		Debug.Log (method + " RESULT " + getInfoData);
		Profile.Instance.newMailNumber			+= getInfoData.newMailNumber;
		Profile.Instance.newFSMailNumber		+= getInfoData.newFSMailNumber;
		Profile.Instance.newFriendNumber		+= getInfoData.newFriendNum;
		// Appending means announcements from earlier calls remain in Profile.Instance.announ.
		Profile.Instance.announ.AddRange( Data.CreateList<AnnounData>( getInfoData.announ ) );
		Profile.Instance.loopAnnoun.AddRange ( Data.CreateList<AnnounData> ( getInfoData.loopAnnoun ) );
		Profile.Instance.treasureAnnoun.AddRange ( Data.CreateList<AnnounData> ( getInfoData.treasureAnnoun ) );
		Profile.Instance.newAct = getInfoData.newAct;
		ret = getInfoData.ret;
		retmsg = getInfoData.retmsg;
		base.HttpRequestSend ();
	}
}
