// The server notification dialog: a message served on loopback is saved on one launch and shown on the next.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class NotificationTests
{
	/// <summary>
	/// Play's loopback server matches each key against the end of the requested URL, so only these
	/// trailing paths matter; serving General alone leaves the request for Own with a 404.
	/// </summary>
	private const string Own = "com.gamestudio.quizexams/messageUnityAndroid.txt";
	private const string General = "CADEVLIB/messageUnityAndroid.txt";
	private const string Body = "Canvas/DialogNotification/Body/ImageBackground/";
	private const string Message = "Our new game is out now, with a hundred levels to play for free";

	/// <summary>
	/// Serves the message at the URL's end, launches once to download it and once more to show it.
	/// </summary>
	private static Play Serve (string file, string message)
	{
		// served is static and Play.Dispose clears it, so each using block sees only the message
		// set here.
		Play.served [file] = message;
		Play p = new Play ();
		// The constructor's launch downloads the message. Until runs frames for up to ten seconds
		// until it is saved under "text_information". The relaunch then shows it from the kept
		// PlayerPrefs.
		p.Until (() => PlayerPrefs.GetString ("text_information", string.Empty) == message);
		p.Launch ();
		p.Run ("wait 0.1");
		return p;
	}

	private static string Line (int type, string version = "1.0;2.0", string language = "all")
	{
		// Builds one semicolon-separated record: type is the second field, version gives two
		// bounds and language one. Download opens the package id in the sixth field.
		return "7;" + type + ";" + version + ";" + language + ";com.other.game;photo.png;" + Message + ";fr;es";
	}

	private static string Buttons (Play p)
	{
		List<string> labels = new List<string> ();
		for (int i = 0; i < 3; i++) {
			// A button that Commands.Find cannot find reads "-", so type 4 gives "-|-|OK".
			labels.Add (p.Active (Body + "Buttons2/Button" + i) ? p.Text (Body + "Buttons2/Button" + i) : "-");
		}
		return string.Join ("|", labels);
	}

	[Fact]
	public void EachMessageTypeShowsItsButtons ()
	{
		// Button2 reads Download for types 1–3 and OK for 4–5. Types 2 and 5 add Close, and type 3
		// adds all three buttons.
		string[] expected = { "-|-|Download", "-|Close|Download", "No, thanks|Later|Download", "-|-|OK", "-|Close|OK" };
		for (int type = 1; type <= 5; type++) {
			using (Play p = Serve (Own, Line (type))) {
				Assert.Equal (expected [type - 1], Buttons (p));
				Assert.Equal (Message, p.Text (Body + "PanelVertical/TextMessage"));
				Assert.Equal (type == 3 ? "New free game" : "Quiz Exams", p.Text (Body + "PanelVertical/PanelSubtitle/TextTitleMessage"));
				Assert.Equal (type == 3, p.Active (Body + "PanelVertical/PanelSubtitle/ImageTitleMessage"));
			}
		}
	}

	private static bool ShownTomorrow (Play p)
	{
		// Writing yesterday's ticks to "DialogNoti" makes the relaunch count as a new day, so the
		// dialog returns only if the message is still pending.
		PlayerPrefs.SetString ("DialogNoti", DateTime.Today.AddDays (-1).Ticks.ToString ());
		p.Launch ();
		p.Run ("wait 0.1");
		return p.Active ("Canvas/DialogNotification/Body");
	}

	[Fact]
	public void PublicityButtonsDownloadPutOffOrRefuse ()
	{
		using (Play p = Serve (Own, Line (3))) {
			// Download prints the store URL for the record's package id and closes the dialog for
			// good.
			Assert.Contains ("OpenURL: market://details?id=com.other.game", p.Run ("click " + Body + "Buttons2/Button2"));
			Assert.False (p.Active ("Canvas/DialogNotification/Body"));
			Assert.False (ShownTomorrow (p));
		}
		using (Play p = Serve (Own, Line (3))) {
			// Later hides the dialog on an immediate relaunch but not a day later. No, thanks then
			// stops it.
			p.Run ("click " + Body + "Buttons2/Button1");
			p.Launch ();
			Assert.False (p.Active ("Canvas/DialogNotification/Body"));
			Assert.True (ShownTomorrow (p));
			p.Run ("click " + Body + "Buttons2/Button0");
			Assert.False (ShownTomorrow (p));
		}
	}

	[Fact]
	public void OnlyTheRightVersionAndLanguageSeeTheMessage ()
	{
		// Bounds 1.1–2.0 hide the message, while 0.5–1.0 leave the language to decide: "fr" hides
		// it, "EN" shows it.
		using (Play p = Serve (Own, Line (5, "1.1;2.0"))) {
			Assert.False (p.Active ("Canvas/DialogNotification/Body"));
		}
		using (Play p = Serve (Own, Line (5, "0.5;1.0", "fr"))) {
			Assert.False (p.Active ("Canvas/DialogNotification/Body"));
		}
		using (Play p = Serve (Own, Line (5, "0.5;1.0", "EN"))) {
			Assert.True (p.Active ("Canvas/DialogNotification/Body"));
		}
	}

	[Fact]
	public void WithoutItsOwnMessageTheAppShowsTheGeneralOne ()
	{
		using (Play p = Serve (General, Line (4))) {
			Assert.Equal ("OK", p.Text (Body + "Buttons2/Button2"));
		}
	}
}
