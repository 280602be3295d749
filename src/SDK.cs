/*
 * Forwards login, registration, server-list, server-init, purchase and init calls directly to
 * PlatformSDK. Replies come back as JSON strings through SDKHandler. Each reply is decoded into a
 * Hashtable, and its "op" number is mapped to an event type name. The result is dispatched as an
 * SDKEvent on one static dispatcher that all listeners share.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class SDK : MonoBehaviour {

	// ----------- common
	
	private enum Operation {
		OpLogin = 1,
		OpRegister = 2,
		OpLogout = 3,
		OpGetServerList = 4,
		OpInitServer = 5,
		OpPurchase = 6,
	};
	
	public static void TryInit(string location, string productedId, string unionId, string unionSId, string gameCode, bool debug) {
		PlatformSDK.Init(location, productedId, unionId, unionSId, gameCode, debug);
	}
	
	public static void TryLogin(string username, string password) {
		PlatformSDK.Login(username, password);
	}
	
	public static void TryRegister(string username, string password) {
		PlatformSDK.Register(username, password);
	}
	
	public static void TryGetServerList() {
		PlatformSDK.GetServerList();
	}
	
	public static void TryInitServer(string server) {
		PlatformSDK.InitServer(server);
	}
	
	public static void TryPurchase(string productId, string partnerOrderId) {
		PlatformSDK.Purchase(productId, partnerOrderId);
	}

	public static EventDispatcher dispatcher = new EventDispatcher();
	
	/// <summary>
	/// The list is indexed by the reply's op code. Its order follows the Operation values 1–6, and
	/// index 0 is a placeholder so that op 1 maps to LOGIN. An op outside 0–6 throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	private static List<string> SDKEventList = new List<string>{
		string.Empty,
		SDKEvent.LOGIN,
		SDKEvent.REGISTER,
		SDKEvent.LOGOUT,
		SDKEvent.GET_SERVER_LIST,
		SDKEvent.INIT_SERVER,
		SDKEvent.PURCHASE
	};
	
	public void SDKHandler(string message) {
		Hashtable data = (Hashtable)JsonSerializer.Decode(message);
		// Convert.ToInt32 accepts whichever numeric or string type the JSON decoder produced for
		// "op".
		int op = Convert.ToInt32(data["op"]);
		dispatcher.DispatchEvent(new SDKEvent(SDKEventList[op], data));
	}

}
