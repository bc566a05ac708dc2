/*
 * Passes share requests to native functions linked into the iOS player through __Internal, either
 * plain text or text with an image file path.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class GeneralSharingiOSBridge {

	[DllImport("__Internal")]
	private static extern void _TAG_ShareTextWithImage(string iosPath, string message);

	[DllImport("__Internal")]
	private static extern void _TAG_ShareSimpleText(string message);


	public static void ShareSimpleText(string message)
	{
		_TAG_ShareSimpleText(message);
	}

	public static void ShareTextWithImage(string imagePath, string message)
	{
		_TAG_ShareTextWithImage(imagePath, message);
	}




}
