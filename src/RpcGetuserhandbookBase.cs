/*
 * Sends "user.getUserHandBook" with single taken from ProtoBufHttp.Instance and no reconnect
 * value. On reply it only adds the mail count to Profile.Instance before the base call, and it
 * leaves ret and retmsg unset.
 */
using UnityEngine;

public class RpcGetuserhandbookBase : RpcBase
{
	public GetuserhandbookSendBase sendData;
	
	public GetuserhandbookReturnBase getInfoData;
	
	
	
	public RpcGetuserhandbookBase ()
	{
		sendData = new GetuserhandbookSendBase();
		sendData.single = ProtoBufHttp.Instance.single; 
	
		method = "user.getUserHandBook";
		postdata = serial(sendData);

		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<GetuserhandbookReturnBase>(bytes);
		Debug.Log(method + " RESULT " + getInfoData);

		// Adds the mail count to the accumulated total.
		Profile.Instance.newMailNumber += getInfoData.newMailNumber;




		base.HttpRequestSend ();
	}
}
