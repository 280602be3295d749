/*
 * Base for the server calls: a subclass fills method and postdata, and GetRequest queues the
 * instance so requests run one at a time in queue order. Each run packs the payload into an
 * encrypted query string and posts it. After a timeout or network error it shows a prompt and
 * retries. A reply that starts with a gzip header goes to HttpRequestSend, which subclasses
 * override to decode it before resultHandler and the data-ready event run. Any other reply is
 * shown as an error popup and raises no event.
 */
using UnityEngine;
using System.IO;
using System.Collections;
using System.Collections.Generic;

public class RpcBase : EventDispatcher
{

	public const float TIMEOUT_SECONDS = 30;
    public static string debugId = string.Empty;
    public static bool isInNet = false;

	public static string url = "http://203.0.113.31/";
	public static string host = "gameserver.example";

	private static string c;
	private static string single;
	public string method;
	public byte[] postdata;
	public byte[] bytes;
	public string text;
	public string error;
	protected int ret;
	protected string retmsg;
	
	public bool lockScreen = true;
	public int reconnect;

	private Dictionary<string, string> headers;

	public RpcBase ()
	{
	}
	

	public virtual void AddEventListener(System.Action<BaseEvent> listener)
	{
		AddEventListener(OperationEvent.OPERATION_DATA_READY, listener);
	}

	public virtual void RemoveEventListener(System.Action<BaseEvent> listener)
	{
		RemoveEventListener(OperationEvent.OPERATION_DATA_READY, listener);
	}

	
	public virtual void GetRequest()
	{
		CoroutineUtil.Instance.StartCoroutine(GetRequestEnum());
	}

	/// <summary>
	/// Shared queue of pending requests; each waits until it reaches index 0, and it is removed
	/// once its inner coroutine ends, on success or error.
	/// </summary>
	public static List<RpcBase> rpcList = new List<RpcBase>();

	public virtual IEnumerator GetRequestEnum()
	{
		rpcList.Add(this);
		if (lockScreen)
			RpcWaitIcon.Show();
		while (rpcList.Count<=0 || rpcList[0] != this)
			yield return new WaitForEndOfFrame();
		yield return CoroutineUtil.Instance.StartCoroutine(GetRequestEnumEntity());
		rpcList.Remove(this);
	}

	public virtual IEnumerator GetRequestEnumEntity()
	{
		string postUrl = "act=" + method;
		postUrl += "&ver=" + AssetMgr.instance.version;
		if (Profile.Instance.c != null)
			postUrl += "&c=" + Profile.Instance.c + debugId;
		
		postUrl += "&pd=" + System.Convert.ToBase64String(postdata);
		
		// postdata is replaced by the encrypted body, so running the same instance a second time
		// would encrypt that body again.
		postdata = AES.Encrypt(postUrl);

		Hashtable requestHeaders = new Hashtable();
		if (string.IsNullOrEmpty(host) == false)
			requestHeaders.Add("Host", host);

		WWW www = null;
		var succ = false;

		do
		{
			if (Application.internetReachability != NetworkReachability.NotReachable)
			{
				www = new WWW(url, postdata, requestHeaders);
				float checkTime = Time.realtimeSinceStartup + TIMEOUT_SECONDS;
				
				while (!www.isDone && Time.realtimeSinceStartup < checkTime)
				{
					yield return new WaitForFixedUpdate();
				}
				if (isInNet)
					yield return new WaitForSeconds(2);
				
				if (!www.isDone || !string.IsNullOrEmpty(www.error))
				{
					RpcWaitIcon.HideIcon();
					yield return Main.instance.StartCoroutine(VersionErrorPop.ShowAndWait("与服务器断开连接！是否重连？", 0));
					RpcWaitIcon.ShowIcon();
					// A request that began without the wait icon shows it from its first retry on;
					// reconnect then stays 1 for later attempts.
					if(!lockScreen && reconnect == 0)
					{ 
						lockScreen = true;
						RpcWaitIcon.Show();
					}
					reconnect = 1;
					yield return new WaitForSeconds(2);					
				}
				else
				{
					succ = true;
				}
			}
			else
			{
				yield return Main.instance.StartCoroutine(VersionErrorPop.ShowAndWait("网络不通，请检测网络后重试！", 0));
			}
		} while (!succ);

		// A reply must begin with the gzip header bytes 1F 8B, method 8 and a zero flag byte,
		// followed by two more zero bytes; anything shorter or different is treated as a text
		// error.
		if (www.bytes.Length < 6 || www.bytes[0] != 0x1F || www.bytes[1] != 0x8B || www.bytes[2] != 8 || www.bytes[3] != 0 || www.bytes[4] != 0 || www.bytes[5] != 0)
		{
			//数据没有压缩过 网络返回错误   弹出错误提示
			//关闭菊花图标
			if (lockScreen)
				RpcWaitIcon.Hide();
			text = www.text;
			var errors = www.text;
			// These three prefixes end the call after a popup with codes 1, 2 and 3; no data-ready
			// event is sent, so listeners are not notified.
			if (errors.StartsWith("errorVersion"))
			{
				yield return Main.instance.StartCoroutine(VersionErrorPop.ShowAndWait("版本有更新，请重新进入游戏", 1));
				yield break;
			}
			if (errors.StartsWith("needSync"))
			{
				yield return Main.instance.StartCoroutine(VersionErrorPop.ShowAndWait("已有相同账号登陆游戏，请核查后重新进入游戏", 2));
				yield break;
			}
			if (errors.StartsWith("stop"))
			{
				yield return Main.instance.StartCoroutine(VersionErrorPop.ShowAndWait("服务器维护中", 3));
				yield break;
			}
			// error keeps the text after the prefix, e.g. "error:abc" gives "abc"; without that
			// prefix it is null.
			error = text.StartsWith("error:") ? text.Substring("error:".Length) : null;

			yield return Main.instance.StartCoroutine(VersionErrorPop.ShowAndWait("错误: " + text, 0));
			Debug.Log(text);
			
			yield break;
		}

		bytes = www.bytes;
		HttpRequestSend();
    }

	public virtual void HttpRequestSend()
	{
		resultHandler();
		DispatchEvent(new BaseEvent(OperationEvent.OPERATION_DATA_READY));
		if (lockScreen)
			RpcWaitIcon.Hide();
	}


	public virtual void resultHandler()
	{
	}

	public static bool ShowErrMessage(int ret, string msg)
	{
		// The popup coroutine is started but not awaited, so a nonzero ret returns true at once.
		if (ret != 0)
		{
			Main.instance.StartCoroutine(VersionErrorPop.ShowAndWait("服务错误(" + msg + ")", 0));
			return true;
		}
		return false;
	}

	public static byte[] serial<T>(T para	)
	{
		MemoryStream memStrm = new MemoryStream();
		ProtoBuf.Serializer.Serialize<T>(memStrm, (T)para);
		return memStrm.ToArray();
    }
	public static T deserial<T>(byte[] msg	)
	{
		// Replies are gunzipped before protobuf decoding, which matches the header check above;
		// serial output is not compressed.
		MemoryStream memStrm = new MemoryStream(GZIP.Decode(msg));
		return ProtoBuf.Serializer.Deserialize<T>(memStrm);
	}
}
