/*
 * Writes a message to the Unity log, prefixed with "Util: ".
 */
using UnityEngine;

public class Util
{
	public static void Log(string text)
	{
		Debug.Log("Util: " + text);
	}
}
