// Stand-in for the Unity engine (UnityEngine enums): the values the game names.
using System;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11
	}

	public enum SystemLanguage
	{
		Catalan = 3,
		Dutch = 6,
		English = 10,
		French = 14,
		German = 15,
		Hungarian = 18,
		Italian = 21,
		Norwegian = 25,
		Polish = 26,
		Portuguese = 27,
		Romanian = 28,
		Russian = 30,
		Spanish = 34,
		Thai = 36,
		Unknown = 42
	}

	public enum ScreenOrientation
	{
		Portrait = 1,
		PortraitUpsideDown = 2,
		LandscapeLeft = 3,
		Landscape = 3,
		LandscapeRight = 4
	}

	public enum DeviceOrientation
	{
		Unknown = 0,
		Portrait = 1,
		PortraitUpsideDown = 2,
		LandscapeLeft = 3,
		LandscapeRight = 4
	}

	/// <summary>
	/// Only Escape, where Unity's KeyCode names every key.
	/// </summary>
	public enum KeyCode
	{
		Escape = 27
	}

	public enum TextureFormat
	{
		RGB24 = 3,
		ARGB32 = 5
	}

	[Flags]
	public enum HideFlags
	{
		None = 0,
		HideAndDontSave = 61
	}

	public enum FilterMode
	{
		Point = 0,
		Bilinear = 1
	}
}
