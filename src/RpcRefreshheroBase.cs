/*
 * Sends user.refreshHero with type and combo, taking single from ProtoBufHttp.Instance instead of
 * Profile. Its reply handler decodes the reply and overwrites newMailNumber without logging or
 * copying ret and retmsg.
 */
using UnityEngine;

public class RpcRefreshheroBase : RpcBase {

	public RefreshheroSendBase sendData;

	public RefreshheroReturnBase getInfoData;

	public RpcRefreshheroBase ( int type, int combo ) {
		sendData = new RefreshheroSendBase();
		sendData.type = type;
		sendData.combo = combo;
		sendData.single = ProtoBufHttp.Instance.single;
		method = "user.refreshHero";
		postdata = RpcBase.serial<RefreshheroSendBase>(sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData 					= RpcBase.deserial<RefreshheroReturnBase>(bytes);
		Profile.Instance.newMailNumber			= getInfoData.newMailNumber;
		base.HttpRequestSend ();
	}
}
