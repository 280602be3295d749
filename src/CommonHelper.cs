/*
 * Writes a log message to the Unity console through Debug.Log.
 */
using UnityEngine;

public static class CommonHelper
{
	public static void Log(string message)
	{
		Debug.Log(message);
	}
}
