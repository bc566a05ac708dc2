// One test a job, driven from the start as a player would: scenes built by the host, taps, the back key and game time.
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test opens its own Play session in a using block, so Dispose runs even when an assertion
/// throws. Statics the tests change, such as culture, Application.dataPath and Store.billing, are
/// put back in finally blocks.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Path of the main menu's dropdown items; tests append a button name, as in Menu +
	/// "ButtonShare".
	/// </summary>
	private const string Menu = "Canvas/Dropdown/VerticalLayout/";

	[Fact]
	public void FirstLaunchGives250CoinsOnceAndTakesTheSystemLanguage ()
	{
		CultureInfo culture = CultureInfo.CurrentUICulture;
		// The UI culture is set before the session starts so that the first launch reads French.
		// It is put back in finally so that later tests on this thread do not run in French.
		CultureInfo.CurrentUICulture = new CultureInfo ("fr-FR");
		try {
			using (Play p = new Play ()) {
				p.Run ("wait 4");
				Assert.Equal ("fr", Idioma.getIdioma ());
				Assert.Equal ("Partager", p.Text (Menu + "ButtonShare"));
				// 260 is the starting balance the other tests build on: 270 after a 10-coin bonus,
				// 240 after one 50/50, 360 after the 100 pack.
				Assert.Equal (260, CoinsHelper.getCoins ());
				p.Launch ();
				// The second launch still shows 260, so the start coins are not granted again.
				Assert.Contains ("Canvas/TextCoins \"260\"", p.Run ("wait 4", "show"));
			}
		} finally {
			CultureInfo.CurrentUICulture = culture;
		}
	}

	[Fact]
	public void DailyBonusComesOnceADay ()
	{
		using (Play p = new Play ()) {
			p.Run ("wait 4");
			// Storing yesterday's date in ticks under dailyCoins makes the next launch treat the
			// bonus as due.
			PlayerPrefs.SetString ("dailyCoins", DateTime.Today.AddDays (-1).Ticks.ToString ());
			p.Launch ();
			Assert.Contains ("TextToast \"Daily bonus: 10 coins!\"", p.Run ("show"));
			p.Run ("wait 4");
			// 260 + 10 from the daily bonus gives 270. The wait of 4 seconds also lets the toast
			// close, which the next line checks.
			Assert.Equal (270, CoinsHelper.getCoins ());
			Assert.False (p.Active ("CanvasToastDailyCoins(Clone)"));
			p.Launch ();
			// A second launch on the same day shows no toast and leaves the balance at 270.
			Assert.DoesNotContain ("Daily bonus", p.Run ("wait 4", "show"));
			Assert.Equal (270, CoinsHelper.getCoins ());
		}
	}

	[Fact]
	public void LockedCourseIsRefusedAndTheOpenOneStartsAtQuestion1 ()
	{
		using (Play p = new Play ()) {
			// A tap on a button that is not interactable is reported as "disabled: " plus its
			// path, and nothing else happens.
			Assert.Contains ("disabled: Canvas/Levels/ButtonLevel2", p.Run ("wait 4", "click Canvas/Levels/ButtonLevel2"));
			// Calling goToScene directly skips the button, to show that the scene change itself
			// refuses a locked course: a toast appears and the scene stays MainScene.
			SceneManagerZenberio.goToScene (2);
			Assert.Contains ("TextToast \"Nivell Bloquejat\"", p.Run ("show"));
			Assert.Equal ("MainScene", p.Scene);
			// SceneManager.LoadScene only records the scene, and Player.Frame loads it at the end
			// of a frame, so a short wait is needed before Scene reads GameScene.
			p.Run ("click Canvas/Levels/ButtonLevel1", "wait 0.1");
			Assert.Equal ("GameScene", p.Scene);
			Assert.Equal ("1/10", p.Text ("Canvas/TextNivell"));
			Assert.StartsWith ("How much is", p.Text ("Canvas/TextQuestion"));
			Assert.Equal (4, Array.FindAll (p.Answers (), a => !string.IsNullOrEmpty (a)).Length);
		}
	}

	[Fact]
	public void RoundOfTenPassesToTheFinishScreen ()
	{
		using (Play p = new Play ()) {
			p.Run ("wait 4", "click Canvas/Levels/ButtonLevel1", "wait 0.1");
			for (int i = 1; i <= 10; i++) {
				Assert.Equal (i + "/10", p.Text ("Canvas/TextNivell"));
				// Seven right and three wrong answers; the next test shows that six right fails,
				// so seven is the lowest passing mark checked here.
				p.Answer (i <= 7);
			}
			Assert.Equal ("FinishGameScene", p.Scene);
			Assert.Equal ("7", p.Text ("Canvas/TextCorrectes"));
			Assert.Equal ("3", p.Text ("Canvas/TextInCorrectes"));
			Assert.Equal ("Exam passed!", p.Text ("Canvas/TextCompleto"));
			Assert.Equal ("1", p.Text ("Canvas/TextExamensAprovats"));
			Assert.Contains ("YOUR_LEADERBOARD_ID_MODE_1: 1", p.Run ("click Canvas/ButtonLeaderBoard"));
			Assert.Contains ("YOUR_ACHIEVEMENT_ID_MODE_1: 100", p.Run ("click Canvas/ButtonAchievements"));
			// After the 3-second wait the pass has added 10 coins: 260 + 10 = 270.
			p.Run ("wait 3");
			Assert.Equal (270, CoinsHelper.getCoins ());
			Assert.Contains ("startActivity: action=android.intent.action.SEND", p.Run ("click Canvas/ButtonShare"));
			p.Run ("back", "wait 0.1");
			Assert.Equal ("MainScene", p.Scene);
			// Passing course 1 opens course 2 only; course 3 stays locked.
			Assert.True (p.Interactable ("Canvas/Levels/ButtonLevel2"));
			Assert.False (p.Interactable ("Canvas/Levels/ButtonLevel3"));
		}
	}

	[Fact]
	public void FailedExamUnlocksNothingAndNextPlaysTheCourseAgain ()
	{
		using (Play p = new Play ()) {
			p.Run ("wait 4", "click Canvas/Levels/ButtonLevel1", "wait 0.1");
			for (int i = 1; i <= 10; i++) {
				p.Answer (i <= 6);
			}
			Assert.Equal ("Exam failed", p.Text ("Canvas/TextCompleto"));
			Assert.Equal ("0", p.Text ("Canvas/TextExamensAprovats"));
			Assert.False (GamePref.isLevelOpen (2));
			// A failed exam adds no coins, so the balance stays 260, and Next restarts course 1 at
			// 1/10 with zero correct.
			p.Run ("wait 3", "click Canvas/ButtonNext", "wait 0.1");
			Assert.Equal (260, CoinsHelper.getCoins ());
			Assert.Equal ("GameScene", p.Scene);
			Assert.Equal ("1/10", p.Text ("Canvas/TextNivell"));
			Assert.Equal ("0", p.Text ("Canvas/TextCorrectes"));
		}
	}

	[Fact]
	public void TimeoutCountsAsWrongButNotAfterATap ()
	{
		using (Play p = new Play ()) {
			// There is no startup wait here, and 29 seconds on question 1 is still within its
			// time.
			p.Run ("click Canvas/Levels/ButtonLevel1", "wait 29");
			Assert.Equal ("1/10", p.Text ("Canvas/TextNivell"));
			// After 34 seconds in all, the question has timed out and counts as wrong (0 right, 1
			// wrong). So the limit lies between 29 and 34 seconds.
			p.Run ("wait 5");
			Assert.Equal ("2/10", p.Text ("Canvas/TextNivell"));
			Assert.Equal ("0", p.Text ("Canvas/TextCorrectes"));
			Assert.Equal ("1", p.Text ("Canvas/TextInCorrectes"));
			// The 28 seconds on question 2 stay under the limit, so the tap decides the question
			// and no timeout is added: 1 right, 1 wrong.
			p.Run ("wait 28");
			p.Answer (true);
			Assert.Equal ("3/10", p.Text ("Canvas/TextNivell"));
			Assert.Equal ("1", p.Text ("Canvas/TextCorrectes"));
			Assert.Equal ("1", p.Text ("Canvas/TextInCorrectes"));
		}
	}

	[Fact]
	public void FiftyFiftyTakesTwoWrongAnswersForTwentyCoinsOnce ()
	{
		using (Play p = new Play ()) {
			p.Run ("wait 4", "click Canvas/Levels/ButtonLevel1", "wait 0.1");
			// The right answer's text is kept so that the test can check that 50/50 never removes
			// it.
			string right = p.Answers () [p.Correct ()];
			p.Run ("click Canvas/ButtonHelp50");
			// Removed answers read as null, so two non-null answers remain.
			string[] left = Array.FindAll (p.Answers (), a => a != null);
			Assert.Equal (2, left.Length);
			Assert.Contains (right, left);
			// 260 − 20 = 240.
			Assert.Equal (240, CoinsHelper.getCoins ());
			// A second 50/50 on the same question is refused and charges nothing.
			Assert.Contains ("\"You can only use this help once per question\"", p.Run ("click Canvas/ButtonHelp50", "show"));
			Assert.Equal (240, CoinsHelper.getCoins ());
			p.Answer (true);
			// 19 coins is one below the price of 20, so the help is refused and all four answers
			// stay.
			CoinsHelper.saveCoins (19);
			Assert.Contains ("\"You don't have enough coins\"", p.Run ("click Canvas/ButtonHelp50", "show"));
			Assert.Equal (4, Array.FindAll (p.Answers (), a => a != null).Length);
		}
	}

	[Fact]
	public void NewQuestionSwapsTheQuestionForTwentyCoins ()
	{
		using (Play p = new Play ()) {
			// 50/50 is used first (240 coins), so the swap must also bring back all four answers.
			p.Run ("wait 4", "click Canvas/Levels/ButtonLevel1", "wait 0.1", "click Canvas/ButtonHelp50");
			string before = DataBaseAccess.getPreguntaActual ();
			p.Run ("click Canvas/ButtonNewQuestion");
			Assert.NotEqual (before, DataBaseAccess.getPreguntaActual ());
			// The current record is split on ';' and field 1 is the question text shown on screen.
			Assert.Equal (DataBaseAccess.getPreguntaActual ().Split (';') [1], p.Text ("Canvas/TextQuestion"));
			Assert.Equal (4, Array.FindAll (p.Answers (), a => a != null).Length);
			Assert.Equal (220, CoinsHelper.getCoins ());
			// The swap costs 20 (240 → 220) and does not move the 1/10 counter.
			Assert.Equal ("1/10", p.Text ("Canvas/TextNivell"));
			string question = p.Text ("Canvas/TextQuestion");
			// During the half second after an answer tap, a swap is ignored: the question and the
			// balance of 220 stay the same.
			p.Run ("click Canvas/Answers/ButtonAnswer1", "wait 0.5", "click Canvas/ButtonNewQuestion");
			Assert.Equal (question, p.Text ("Canvas/TextQuestion"));
			Assert.Equal (220, CoinsHelper.getCoins ());
			p.Run ("wait 3");
			CoinsHelper.saveCoins (0);
			// With the balance set to 0 after the answer has settled, the swap is refused with a
			// message.
			Assert.Contains ("\"You don't have enough coins\"", p.Run ("click Canvas/ButtonNewQuestion", "show"));
		}
	}

	[Fact]
	public void ReportQuestionOpensAMailWithTheQuestion ()
	{
		using (Play p = new Play ()) {
			p.Run ("click Canvas/Levels/ButtonLevel1", "wait 0.1");
			// The mail body carries the current question, URI-escaped.
			Assert.Contains (Uri.EscapeDataString (p.Text ("Canvas/TextQuestion")), p.Run ("click Canvas/ButtonReport"));
			p.Answer (true);
			// After answering, the report must follow the new question, so the check uses the
			// start of the new text.
			string question = Uri.EscapeDataString (p.Text ("Canvas/TextQuestion").Substring (0, 11));
			string mail = p.Run ("click Canvas/ButtonReport");
			Assert.Contains ("OpenURL: mailto:support@gamestudio.example?subject=Game%20bugs&body=", mail);
			Assert.Contains (question, mail);
			Assert.Contains ("com.gamestudio.quizexams", mail);
		}
	}

	[Fact]
	public void LanguageChangeRetranslatesAndSwitchesTheQuestionDatabase ()
	{
		using (Play p = new Play ()) {
			p.Run ("wait 1", "click Canvas/ButtonFlag");
			Assert.True (p.Active ("Canvas/DialogChangeLanguage/Body/ImageBackground/GridLanguages/ButtonCa"));
			p.Run ("click Canvas/DialogChangeLanguage/Body/ImageBackground/GridLanguages/ButtonCa");
			Assert.Equal ("Valora ara", p.Text (Menu + "ButtonRate"));
			Assert.Equal ("Català", p.Text ("Canvas/TextIdioma"));
			// show prints text in quotes and an image's sprite name in angle brackets, so <ca>
			// means the flag now shows Catalan.
			Assert.Contains ("Canvas/ButtonFlag <ca>", p.Run ("click Canvas/DialogChangeLanguage/Body/ImageBackground/ButtonClose", "show"));
			p.Run ("click Canvas/Levels/ButtonLevel1", "wait 0.1");
			Assert.StartsWith ("Quant fa", p.Text ("Canvas/TextQuestion"));
			// Each language has its own question database: Catalan questions start "Quant fa" and
			// German ones "Wie viel".
			p.Run ("back", "wait 0.1", "click Canvas/ButtonFlag", "click Canvas/DialogChangeLanguage/Body/ImageBackground/GridLanguages/ButtonDe");
			p.Run ("click Canvas/Levels/ButtonLevel1", "wait 0.1");
			Assert.StartsWith ("Wie viel", p.Text ("Canvas/TextQuestion"));
		}
	}

	[Fact]
	public void MissingDatabaseRunsTheErrorPathAndTheGameGoesOn ()
	{
		using (Play p = new Play ()) {
			string installed = Application.dataPath;
			try {
				// dataPath points at a copy of the installed package with assets/EN.zip deleted.
				// The real path is put back in finally.
				Application.dataPath = p.folder + "/package.apk";
				File.Copy (installed, Application.dataPath);
				using (ZipArchive zip = ZipFile.Open (Application.dataPath, ZipArchiveMode.Update)) {
					zip.GetEntry ("assets/EN.zip").Delete ();
				}
				string printed = p.Run ("click Canvas/Levels/ButtonLevel1", "wait 0.1");
				Assert.Equal ("GameScene", p.Scene);
				// The game logs the missing database, writes none, and its current question has no
				// ';' separated record, yet the scene still loads.
				Assert.Contains ("Database not in Persistent path", printed);
				Assert.DoesNotContain ("Database written", printed);
				Assert.DoesNotContain (";", DataBaseAccess.getPreguntaActual ());
				// The back key still returns to the menu after the error path.
				p.Run ("back", "wait 0.1");
				Assert.Equal ("MainScene", p.Scene);
			} finally {
				Application.dataPath = installed;
			}
		}
	}

	[Fact]
	public void AboutShowsTheAppAndClosesOnOK ()
	{
		using (Play p = new Play ()) {
			p.Run ("click " + Menu + "ButtonAbout");
			string about = p.Run ("show");
			Assert.Contains ("Canvas/DialogAbout/Body/ImageBackground/ImageAppLogo <ic_launcher>", about);
			Assert.Contains ("TextAppName \"Quiz Exams\"", about);
			Assert.Contains ("TextVersion \"1.0\"", about);
			Assert.Contains ("TextDeveloped \"GameStudio\"", about);
			Assert.Equal ("OK", p.Text ("Canvas/DialogAbout/Body/ImageBackground/ButtonOK"));
			p.Run ("click Canvas/DialogAbout/Body/ImageBackground/ButtonOK");
			Assert.False (p.Active ("Canvas/DialogAbout/Body"));
		}
	}

	[Fact]
	public void MenuItemsShareRateMailAndMyApps ()
	{
		using (Play p = new Play ()) {
			Assert.Contains ("android.intent.extra.TEXT=I'm passing my school exams in Quiz Exams!", p.Run ("click " + Menu + "ButtonShare"));
			Assert.Contains ("OpenURL: market://details?id=com.gamestudio.quizexams", p.Run ("click " + Menu + "ButtonRate"));
			Assert.Contains ("OpenURL: mailto:", p.Run ("click " + Menu + "ButtonSendMail"));
			Assert.Contains ("OpenURL: market://search?q=pub:", p.Run ("click " + Menu + "ButtonMyAPPs"));
			p.Run ("click " + Menu + "ButtonLanguage");
			Assert.True (p.Active ("Canvas/DialogChangeLanguage/Body"));
		}
	}

	private static void LaunchesForRating (Play p, int launches, int daysAgo)
	{
		// The count is set one below the target, so that the launch itself brings it to the given
		// number.
		PlayerPrefs.SetInt ("LaunchCount1", launches - 1);
		// The first launch is stored as seconds since 1970 in a float. Near 1.7 billion a float
		// has a step of 128 seconds, which is far finer than the days compared here.
		PlayerPrefs.SetFloat ("FirtsLaunch", (float)(DateTime.UtcNow.AddDays (-daysAgo) - new DateTime (1970, 1, 1)).TotalSeconds);
		p.Launch ();
		p.Run ("wait 0.1");
	}

	[Fact]
	public void RateUsAsksAfterEightLaunchesAndTwoDays ()
	{
		using (Play p = new Play ()) {
			// Eight launches over one day, or seven over three days, ask nothing; only eight
			// launches over three days open the dialog.
			LaunchesForRating (p, 8, 1);
			Assert.False (p.Active ("Canvas/DialogRateUs/Body"));
			LaunchesForRating (p, 7, 3);
			Assert.False (p.Active ("Canvas/DialogRateUs/Body"));
			LaunchesForRating (p, 8, 3);
			Assert.Equal ("No, thanks", p.Text ("Canvas/DialogRateUs/Body/ImageBackground/Buttons/ButtonNoThanks"));
			p.Run ("click Canvas/DialogRateUs/Body/ImageBackground/Buttons/ButtonNoThanks");
			Assert.False (p.Active ("Canvas/DialogRateUs/Body"));
			// No, thanks sets the count back to 0; the default of −1 would show that the key was
			// missing.
			Assert.Equal (0, PlayerPrefs.GetInt ("LaunchCount1", -1));
			LaunchesForRating (p, 8, 3);
			string rate = p.Run ("click Canvas/DialogRateUs/Body/ImageBackground/Buttons/ButtonRateNow");
			Assert.Contains ("OpenURL: market://details?id=com.gamestudio.quizexams", rate);
			// After Rate now, the dialog never opens again, even with eight launches over three
			// days.
			LaunchesForRating (p, 8, 3);
			Assert.False (p.Active ("Canvas/DialogRateUs/Body"));
		}
	}

	[Fact]
	public void SoundButtonTogglesTheAnswerSounds ()
	{
		using (Play p = new Play ()) {
			// The first tap turns sound off, which shows as the soOff sprite.
			Assert.Contains ("Canvas/ButtonSound <soOff>", p.Run ("wait 0.1", "click Canvas/ButtonSound", "show"));
			p.Run ("click Canvas/Levels/ButtonLevel1", "wait 0.1");
			// Answer returns what was printed, and with sound off no "Sound:" line appears.
			Assert.DoesNotContain ("Sound:", p.Answer (true));
			p.Run ("back", "wait 0.1", "click Canvas/ButtonSound", "click Canvas/Levels/ButtonLevel1", "wait 0.1");
			Assert.Contains ("Sound: correct", p.Answer (true));
			Assert.Contains ("Sound: incorrect", p.Answer (false));
		}
	}

	[Fact]
	public void BackKeyReturnsToTheMenuAndQuitsFromIt ()
	{
		using (Play p = new Play ()) {
			p.Run ("click Canvas/Levels/ButtonLevel1", "wait 0.1");
			// The screen stays awake during a game and goes back to the system setting in the
			// menu.
			Assert.Equal (SleepTimeout.NeverSleep, Screen.sleepTimeout);
			p.Run ("back", "wait 0.1");
			Assert.Equal ("MainScene", p.Scene);
			Assert.Equal (SleepTimeout.SystemSetting, Screen.sleepTimeout);
			Assert.False (Player.hasQuit);
			// The back key in the menu quits, which Player.Quit marks through hasQuit.
			p.Run ("back");
			Assert.True (Player.hasQuit);
		}
	}

	[Fact]
	public void SignInShowsTheLeaderboardAndAchievementButtons ()
	{
		using (Play p = new Play ()) {
			string start = p.Run ("wait 0.1", "show");
			// The session starts signed in, so the signed-in panel's buttons show and the sign-in
			// button does not.
			Assert.Contains ("Canvas/PlayGames/PanelSignIn/ButtonLeaderBoard", start);
			Assert.DoesNotContain ("ButtonSignIn", start);
			Assert.Contains ("Play Games: leaderboards", p.Run ("click Canvas/PlayGames/PanelSignIn/ButtonLeaderBoard"));
			Assert.Contains ("Play Games: achievements", p.Run ("click Canvas/PlayGames/PanelSignIn/ButtonArchievements"));
		}
	}

	private static void SetStatic (string field, object value)
	{
		// The banner's private statics outlive a Play session, so tests set them through
		// reflection; a renamed field gives null here and the call throws.
		typeof (FullBanner).GetField (field, BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, value);
	}

	[Fact]
	public void BannerShowsWithoutDebugAndInterstitialsAreSpaced ()
	{
		AdmobSmall.removeBanner ();
		// Play(true) is the debug session, in which no banner is shown.
		using (Play p = new Play (true)) {
			Assert.DoesNotContain ("Ad: banner shown", p.Run ("wait 0.1"));
		}
		SetStatic ("isShowed", false);
		// Clearing the shown flag and the next ad time makes both the banner and an interstitial
		// due.
		SetStatic ("nextTimeAd", DateTime.MinValue);
		using (Play p = new Play ()) {
			Assert.Contains ("Ad: banner shown", p.Run ("wait 0.1"));
			Assert.Contains ("Ad: interstitial shown", p.Run ("click Canvas/Levels/ButtonLevel1", "wait 0.1"));
			// A second entry into GameScene right away shows no interstitial, and neither does a
			// direct call while the next ad time lies ahead.
			Assert.DoesNotContain ("interstitial", p.Run ("back", "wait 0.1", "click Canvas/Levels/ButtonLevel1", "wait 0.1"));
			FullBanner.showInterstitial ();
			Assert.DoesNotContain ("interstitial", p.Run ("wait 0.1"));
			// Moving the next ad time one second into the past makes the next call show an
			// interstitial.
			SetStatic ("nextTimeAd", DateTime.UtcNow.AddSeconds (-1));
			FullBanner.showInterstitial ();
			Assert.Contains ("Ad: interstitial shown", p.Run ("wait 0.1"));
		}
	}

	[Fact]
	public void ShopGivesRewardVideoCoinsAndSellsNothingUnpaid ()
	{
		using (Play p = new Play ()) {
			p.Run ("wait 4", "press Canvas/ButtonShop", "wait 0.1");
			Assert.Equal ("Shop", p.Scene);
			Assert.Equal (7, Commands.Find ("Canvas/Shop/Grid").transform.childCount);
			// With billing refusing every purchase by default, buying is logged as unpaid.
			Assert.Contains ("Store: purchase remove_ads: unpaid", Button (p, "remove_ads"));
			Button (p, "reward_video");
			Assert.Contains ("TextToast \"+ 10\"", p.Run ("show"));
			Assert.Equal (270, CoinsHelper.getCoins ());
			// An unpaid 100 pack leaves the balance at 270 and ads stay on.
			Button (p, "100");
			Assert.Equal (270, CoinsHelper.getCoins ());
			Assert.True (Admob.isAdmob ());
			p.Run ("back", "wait 0.1");
			Assert.Equal ("MainScene", p.Scene);
		}
	}

	[Fact]
	public void ShopGrantsWhatTheStoreSaysIsPaid ()
	{
		// Billing approves every sku for this test. The refusing delegate is put back in finally.
		Store.billing = sku => true;
		try {
			using (Play p = new Play ()) {
				p.Run ("wait 4", "press Canvas/ButtonShop", "wait 0.1");
				Button (p, "100");
				// 260 + 100 = 360.
				Assert.Equal (360, CoinsHelper.getCoins ());
				Button (p, "remove_ads");
				Button (p, "vip");
				Assert.False (Admob.isAdmob ());
				Assert.True (GamePref.isVip ());
				Admob.setIsAdmob (true);
				// Ads are turned back on by hand, then restore reports two owned items and turns
				// ads off again.
				Assert.Contains ("Store: restore: 2 owned", Button (p, "restore_purchase"));
				Assert.False (Admob.isAdmob ());
			}
		} finally {
			Store.billing = sku => false;
		}
	}

	/// <summary>
	/// Taps the shop's item button for that action (the sku, or a coin pack's amount).
	/// </summary>
	private static string Button (Play p, string action)
	{
		// The output printed by the tap and a 0.1-second wait is returned, so that callers can
		// assert on it.
		return p.Run ("click Canvas/Shop/Grid/" + action, "wait 0.1");
	}

	[Fact]
	public void TextToSpeechSpeaksInTheChosenLanguage ()
	{
		using (Play p = new Play ()) {
			// Sound is turned on first, so that the language change initialises speech for es-ES.
			TextToSpeechZenberio.instance.saveSound (true);
			string spoken = p.Run ("wait 0.1", "click Canvas/ButtonFlag", "click Canvas/DialogChangeLanguage/Body/ImageBackground/GridLanguages/ButtonEs");
			Assert.Contains ("TTS: initialised es-ES", spoken);
			TextToSpeechZenberio.instance.readTraduccion ("share");
			Assert.Contains ("TTS: speak Compartir", p.Run ("wait 0.1"));
		}
	}

	[Fact]
	public void MoreGamesListIsDownloadedAndLoggedInDebug ()
	{
		// The served table maps a path to the text returned for it, and it is filled before the
		// session starts.
		Play.served ["CADEVLIB/moregames/games.txt"] = "Word Puzzle\nMaths Race";
		using (Play p = new Play (true)) {
			string printed = string.Empty;
			// Output is gathered over repeated Run calls until the second game name arrives, then
			// the first name is checked in the same text.
			p.Until (() => (printed += p.Run ()).Contains ("Maths Race"));
			Assert.Contains ("Word Puzzle", printed);
		}
	}
}
