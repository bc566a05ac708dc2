// Player settings, the install of the package and the registration of prefabs and scenes.
using System;
using System.IO;
using System.IO.Compression;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Boot
{
	/// <summary>
	/// App.isDebugZenberio as the MainScene builder sets it: off in a release build.
	/// </summary>
	public static bool debug;
	private static bool registered;

	public static void Setup (bool isDebug)
	{
		debug = isDebug;
		Application.productName = "Quiz Exams";
		Application.companyName = "GameStudio";
		Application.version = "1.0";
		Application.identifier = "com.gamestudio.quizexams";
		Application.installerName = "com.android.vending";
		Install ();
		if (registered) {
			return;
		}
		registered = true;
		// Coin first: the other prefabs and the scenes point at it.
		Resources.RegisterPrefab ("Coin", Scenes.Coin);
		Resources.RegisterPrefab ("ButtonShop", Scenes.ShopButton);
		Resources.RegisterPrefab ("CanvasToast", () => Scenes.Toast ("CanvasToast"));
		Resources.RegisterPrefab ("CanvasToastDailyCoins", Scenes.DailyToast);
		SceneManager.RegisterScene ("MainScene", Scenes.MainScene);
		SceneManager.RegisterScene ("GameScene", Scenes.GameScene);
		SceneManager.RegisterScene ("FinishGameScene", Scenes.FinishGameScene);
		SceneManager.RegisterScene ("Shop", Scenes.Shop);
	}

	/// <summary>
	/// Writes the package as a device holds it: StreamingAssets under assets/ in a zip, which
	/// Application.dataPath names.
	/// </summary>
	private static void Install ()
	{
		string apk = Path.Combine (Path.GetTempPath (), Application.identifier + ".apk");
		string folder = Path.Combine (Player.projectFolder, "Assets", "StreamingAssets");
		// Written aside and moved in place, so a game already running keeps reading its own copy.
		string part = apk + "." + Environment.ProcessId;
		File.Delete (part);
		using (ZipArchive zip = ZipFile.Open (part, ZipArchiveMode.Create)) {
			if (Directory.Exists (folder)) {
				foreach (string file in Directory.GetFiles (folder)) {
					zip.CreateEntryFromFile (file, "assets/" + Path.GetFileName (file));
				}
			}
		}
		File.Move (part, apk, true);
		Application.dataPath = apk;
	}
}
