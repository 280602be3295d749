/*
 * Sends user.setFormationByType with type and formationId, taking single from
 * ProtoBufHttp.Instance. Its handler decodes the reply, assigns newMailNumber outright and defers
 * to the base class.
 */
using UnityEngine;

public class RpcSetformationbytypeBase : RpcBase {

	public SetformationbytypeSendBase sendData;

	public SetformationbytypeReturnBase getInfoData;

	public RpcSetformationbytypeBase ( int type, int formationId ) {
		sendData = new SetformationbytypeSendBase();
		sendData.type = type;
		sendData.formationId = formationId;
		sendData.single = ProtoBufHttp.Instance.single;
		method = "user.setFormationByType";
		postdata = RpcBase.serial<SetformationbytypeSendBase>(sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData 					= RpcBase.deserial<SetformationbytypeReturnBase>(bytes);
		// This assigns rather than adds, so the stored value becomes exactly the reply's
		// newMailNumber.
		Profile.Instance.newMailNumber			= getInfoData.newMailNumber;
		base.HttpRequestSend ();
	}
}
