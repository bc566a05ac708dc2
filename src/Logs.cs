/*
 * Thin wrappers over Unity's Debug logging that do nothing unless isDebug is true; errors and
 * warnings are wrapped in red and orange rich-text color tags.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Logs
{
	public static bool isDebug = true;

	public static void info (string txt)
	{
		if (isDebug) {
			Debug.Log (txt);
		}
	}

	public static void debug (string txt)
	{
		if (isDebug) {
			Debug.Log (txt);
		}
	}

	public static void error (string txt)
	{
		if (isDebug) {
			Debug.LogError ("<color=red>" + txt + "</color>");
		}
	}

	public static void exception (System.Exception e, UnityEngine.Object ob)
	{
		if (isDebug) {
			Debug.LogException (e, ob);
		}
	}

	public static void warn (string txt)
	{
		if (isDebug) {
			Debug.LogWarning ("<color=orange>" + txt + "</color>");
		}
	}

	public static void logList<T> (List<T> list)
	{
		if (isDebug) {
			// Output is a dashed line and the item count, one ToString line per item, then a
			// closing dashed line; a null list or null item throws.
			String res = "-----------------\nCount items: " + list.Count + "\n";
			for (int i = 0; i < list.Count; i++) {
				res += list [i].ToString () + "\n";
			}
			res += "-----------------";
			info (res);
		}
	}

	public static void logList (string[] list)
	{
		logList (new List<String> (list));
	}
}
