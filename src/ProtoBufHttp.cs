using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
#if PLATFORM_PC
using UnityEngine.SceneManagement;
#endif
using UnityEngine;

public class ProtoBufHttp : EventDispatcher
{
	private static ProtoBufHttp msInstance = null;
	public static ProtoBufHttp Instance
	{
		get
		{
			if (msInstance == null) {
				msInstance = new ProtoBufHttp ();
			}
			return msInstance;
		}
	}

	public string url = "http://10.4.0.31/?act=";

	public string method;
	public string c;
	public string single;
	public Dictionary<string, string> headers ;


	//self callback must be convert to global callback
	//globabl callback handle certain event responses
	public ProtoBufHttp ()
	{
		ProtoBufHttpRequest.DefaultCallback = this.Callback;
	}

	public void Request (byte[] postdata)
	{
		string tempUrl = url + method;
		if (c != null) {
			tempUrl = tempUrl + "&c=" + c;
		}

		ProtoBufHttpRequest.PBpost (tempUrl, postdata, headers);
	}

	public IEnumerator RequestEnum (byte[] postdata)
	{
		string tempUrl = url + method;
		if (c != null) {
			tempUrl = tempUrl + "&c=" + c;
		}
		yield return ProtoBufHttpRequest.Request (tempUrl, postdata, headers, CallbackEnum);
	}

	private void CallbackEnum (ProtoBufHttpRequest.HttpResponse response)
	{
	}

	private void Callback (ProtoBufHttpRequest.HttpResponse response)
	{
		DispatchEvent (new ProtobufRequestEvent (OperationEvent.OPERATION_COMPLETE, response.bytes));
	}

}
