using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plain HTTP POST of protobuf bytes for ProtoBufHttp. PBpost hands the reply to DefaultCallback;
/// Request hands it to its own callback and can be yielded on until then.
/// </summary>
public class ProtoBufHttpRequest
{
	public class HttpResponse
	{
		public byte[] bytes;
	}

	public static Action<HttpResponse> DefaultCallback;

	public static void PBpost(string url, byte[] body, Dictionary<string, string> headers)
	{
		CoroutineUtil.Instance.StartCoroutine(Post(url, body, headers, null));
	}

	public static Coroutine Request(string url, byte[] body, Dictionary<string, string> headers, Action<HttpResponse> callback)
	{
		return CoroutineUtil.Instance.StartCoroutine(Post(url, body, headers, callback));
	}

	/// <summary>
	/// A null callback means DefaultCallback, read when the reply arrives.
	/// </summary>
	static IEnumerator Post(string url, byte[] body, Dictionary<string, string> headers, Action<HttpResponse> callback)
	{
		Hashtable requestHeaders = new Hashtable();
		if (headers != null)
		{
			foreach (KeyValuePair<string, string> header in headers)
				requestHeaders.Add(header.Key, header.Value);
		}
		WWW www = new WWW(url, body, requestHeaders);
		while (!www.isDone)
			yield return null;
		HttpResponse response = new HttpResponse();
		response.bytes = www.bytes;
		if (callback == null)
			callback = DefaultCallback;
		if (callback != null)
			callback(response);
	}
}
