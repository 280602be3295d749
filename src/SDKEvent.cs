/*
 * Event that carries a type name and the decoded SDK reply Hashtable. The static strings are the
 * type names SDK assigns to reply op codes, and listeners filter on them.
 */
using UnityEngine;
using System.Collections;


public class SDKEvent : BaseEvent
{

	public static readonly string LOGIN = "login";
	public static readonly string REGISTER = "register";
	public static readonly string LOGOUT = "logout";
	public static readonly string GET_SERVER_LIST = "getServerList";
	
	public static readonly string INIT_SERVER = "initServer";
	public static readonly string PURCHASE = "purchase";

	private Hashtable _data;
	public Hashtable data {
		get {
			return _data;
		}
	}

	public SDKEvent(string type, Hashtable data):base(type) {
		_data = data;
	}
}
