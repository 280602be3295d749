/*
 * Sends user.test carrying only single, which comes from ProtoBufHttp.Instance rather than the
 * profile. No reconnect flag is sent, and the reply updates only the new-mail count.
 */
using UnityEngine;

public class RpcTestBase : RpcBase
{
	public TestSendBase sendData;
	public TestReturnBase getInfoData;

	public RpcTestBase()
	{
		sendData = new TestSendBase();
		sendData.single = ProtoBufHttp.Instance.single;
		method = "user.test";
		postdata = serial(sendData);
		Debug.Log(method + " SEND " + sendData);
	}

	public override void HttpRequestSend ()
	{
		getInfoData = deserial<TestReturnBase>(bytes);
		Debug.Log(method + " RESULT " + getInfoData);
        // Adds newMailNumber to the accumulated total. No status is copied.
        Profile.Instance.newMailNumber += getInfoData.newMailNumber;
		base.HttpRequestSend();
	}

}
