// Stand-in for the native sign-in/store SDK of the phone platform. The game calls it through
// SDK.TryInit/TryLogin/TryRegister/TryGetServerList/TryInitServer/TryPurchase (and SDKCall for the
// role info, float button and user center); it answers the way the native SDK does, with a JSON
// message sent to the "SDK" GameObject's SDKHandler ({"op":n, "code":0 on success, ...}).
// Sign-in and register accept any non-empty account and password. A purchase always answers
// unpaid; only a test may set PurchasePaid.
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class PlatformSDK
{
	const int OpLogin = 1, OpRegister = 2, OpGetServerList = 4, OpInitServer = 5, OpPurchase = 6;

	/// <summary>
	/// Nothing in the stand-in ever sets this: a purchase answers paid only after a test sets it.
	/// </summary>
	public static bool PurchasePaid { get; set; }

	public static Dictionary<string, object> RoleInfo { get; private set; }

	public static void Init(string location, string productedId, string unionId, string unionSId, string gameCode, bool debug)
	{
	}

	public static void Login(string username, string password)
	{
		Answer(Accepted(username, password, OpLogin));
	}

	public static void Register(string username, string password)
	{
		Answer(Accepted(username, password, OpRegister));
	}

	public static void GetServerList()
	{
		Answer(new Dictionary<string, object> { { "op", OpGetServerList }, { "code", 0 } });
	}

	public static void InitServer(string server)
	{
		Answer(new Dictionary<string, object> { { "op", OpInitServer }, { "code", 0 }, { "server", server } });
	}

	public static void Purchase(string productId, string partnerOrderId)
	{
		Answer(new Dictionary<string, object> { { "op", OpPurchase }, { "code", PurchasePaid ? 0 : 1 },
			{ "productId", productId }, { "orderId", partnerOrderId } });
	}

	public static void SetRoleInfo(int roleId, string roleName, int roleLevel, int serverId)
	{
		RoleInfo = new Dictionary<string, object> { { "roleId", roleId }, { "roleName", roleName }, { "roleLevel", roleLevel }, { "serverId", serverId } };
	}

	public static void ShowFloatButton(bool show)
	{
	}

	public static void ShowUserCenter()
	{
	}

	/// <summary>
	/// The sso token is derived from the account, so the same account always gets the same one.
	/// </summary>
	static Dictionary<string, object> Accepted(string username, string password, int op)
	{
		if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password))
			return new Dictionary<string, object> { { "op", op }, { "code", 1 }, { "msg", "empty account or password" } };
		string sso = System.Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(username))).ToLowerInvariant();
		return new Dictionary<string, object> { { "op", op }, { "code", 0 }, { "act", username }, { "person", username }, { "sso", sso } };
	}

	static void Answer(Dictionary<string, object> message)
	{
		GameObject.Find("SDK").SendMessage("SDKHandler", System.Text.Json.JsonSerializer.Serialize(message));
	}
}
