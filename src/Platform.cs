using UnityEngine;

public class Platform : MonoBehaviour
{

	/*
	 * estas funciones devuelven true en caso de estar trabajando en el editor unity
	 * */
	public static bool isOSEditor ()
	{
		return Application.platform == RuntimePlatform.OSXEditor;
	}

	public static bool isWINEditor ()
	{
		return Application.platform == RuntimePlatform.WindowsEditor;
	}

	public static bool isIPhone ()
	{
		// Also true in the macOS editor and the macOS player, so Apple-only branches run there
		// too.
		return Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer;
	}

	public static bool isAndroid ()
	{
		return Application.platform == RuntimePlatform.Android;
	}
}
