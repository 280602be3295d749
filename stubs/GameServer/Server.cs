// Stands in for the game's server: a plain HTTP server on 127.0.0.1. It decrypts the request
// body with the game's AES key, reads act and pd, and answers the reply file for that act as
// gzip-compressed protobuf, the way RpcBase reads it. It keeps no game rules and no state.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace GameServer
{
	/// <summary>
	/// The reply type is named after the act: "user.getInfo" answers GetinfoReturnBase. Its body
	/// comes from the first reply folder that holds "&lt;act&gt;.json" (fields of that type) or
	/// "&lt;act&gt;.txt" (text sent as is, e.g. "stop" or "error:..."); without a file the empty
	/// message of the type is sent.
	/// </summary>
	public class Server
	{
		static readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions
		{
			IncludeFields = true,
			ReadCommentHandling = JsonCommentHandling.Skip,
			UnmappedMemberHandling = JsonUnmappedMemberHandling.Disallow,
		};

		HttpListener listener;
		string[] replyDirs;

		public int Port { get; private set; }
		public string Url { get { return "http://127.0.0.1:" + Port + "/"; } }
		public string Host { get { return "127.0.0.1:" + Port; } }

		/// <summary>
		/// Called with the act and the protobuf bytes of pd of every request, before it is answered.
		/// </summary>
		public event Action<string, byte[]> Received;

		/// <summary>
		/// Port 0 picks a free port. Reply folders are searched in the order given.
		/// </summary>
		public void Start(int port, params string[] replyDirs)
		{
			if (port == 0)
			{
				TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
			}
			Port = port;
			this.replyDirs = replyDirs;
			listener = new HttpListener();
			listener.Prefixes.Add(Url);
			listener.Start();
			Task.Run(Serve);
		}

		public void Stop()
		{
			listener.Close();
		}

		async Task Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = await listener.GetContextAsync();
				}
				catch (Exception)
				{
					return;
				}
				try
				{
					Answer(context);
				}
				catch (Exception e)
				{
					Console.Error.WriteLine(e);
					context.Response.StatusCode = 500;
				}
				context.Response.Close();
			}
		}

		void Answer(HttpListenerContext context)
		{
			MemoryStream body = new MemoryStream();
			context.Request.InputStream.CopyTo(body);
			Dictionary<string, string> query = ReadQuery(Decrypt(body.ToArray()));
			string act = query["act"];
			string pd;
			byte[] pdBytes = query.TryGetValue("pd", out pd) ? Convert.FromBase64String(pd) : new byte[0];
			Console.WriteLine(act + " (" + pdBytes.Length + " bytes)");
			if (Received != null)
				Received(act, pdBytes);

			byte[] reply = Reply(act);
			context.Response.ContentLength64 = reply.Length;
			context.Response.OutputStream.Write(reply, 0, reply.Length);
		}

		static string Decrypt(byte[] data)
		{
			using (Aes aes = Aes.Create())
			{
				aes.Key = AES.Key;
				return Encoding.UTF8.GetString(aes.DecryptCbc(data, AES.IV, PaddingMode.PKCS7));
			}
		}

		/// <summary>
		/// "act=..&amp;ver=..&amp;c=..&amp;pd=..." as RpcBase writes it: values are not escaped
		/// (pd is Base64).
		/// </summary>
		static Dictionary<string, string> ReadQuery(string text)
		{
			Dictionary<string, string> query = new Dictionary<string, string>();
			foreach (string pair in text.Split('&'))
			{
				int eq = pair.IndexOf('=');
				if (eq > 0)
					query[pair.Substring(0, eq)] = pair.Substring(eq + 1);
			}
			return query;
		}

		byte[] Reply(string act)
		{
			foreach (string dir in replyDirs)
			{
				string text = Path.Combine(dir, act + ".txt");
				if (File.Exists(text))
					return File.ReadAllBytes(text);
				string json = Path.Combine(dir, act + ".json");
				if (File.Exists(json))
					return Pack(System.Text.Json.JsonSerializer.Deserialize(File.ReadAllText(json), ReplyType(act), jsonOptions));
			}
			return Pack(Activator.CreateInstance(ReplyType(act)));
		}

		/// <summary>
		/// "user.getInfo" and "Index.getConstInfo" give GetinfoReturnBase and GetconstinfoReturnBase.
		/// </summary>
		static Type ReplyType(string act)
		{
			string name = act.Substring(act.LastIndexOf('.') + 1) + "ReturnBase";
			Type type = typeof(RpcBase).Assembly.GetType(name, false, true);
			if (type == null)
				throw new InvalidOperationException("no reply type " + name + " for " + act);
			return type;
		}

		/// <summary>
		/// An empty message still needs a gzip stream (RpcBase reads anything else as text), and
		/// GZipStream writes nothing for empty input, so that case is the fixed empty gzip member.
		/// </summary>
		static byte[] Pack(object message)
		{
			MemoryStream proto = new MemoryStream();
			ProtoBuf.Serializer.NonGeneric.Serialize(proto, message);
			if (proto.Length == 0)
				return new byte[] { 0x1F, 0x8B, 8, 0, 0, 0, 0, 0, 0, 3, 3, 0, 0, 0, 0, 0, 0, 0, 0, 0 };
			MemoryStream output = new MemoryStream();
			using (GZipStream zip = new GZipStream(output, CompressionLevel.Optimal, true))
				proto.WriteTo(zip);
			return output.ToArray();
		}
	}
}
