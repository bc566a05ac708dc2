/*
 * Connects the game to Google Play Games through Unity's Social API: sign-in, leaderboards,
 * achievements and, when isSaveClound is set, cloud saved games. Awake copies the inspector
 * objects into static fields, wires the buttons and activates the platform, so the UI handling in
 * the static methods relies on an instance having run Awake. Sign-in results toggle the signed-in
 * panel and the sign-in button, and PlayerPrefs flags decide whether Start signs in by itself.
 * Saved-game requests are asynchronous chains: a select or open call leads to SavedGameSelected or
 * SavedGameOpened, and the shared mSaving flag decides whether the chain writes GamePref progress
 * or reads it back.
 */
using UnityEngine;
using System;
using GooglePlayGames;
using UnityEngine.SocialPlatforms.GameCenter;
using GooglePlayGames.BasicApi.SavedGame;
using GooglePlayGames.BasicApi;
using UnityEngine.UI;

/// <summary>
/// Juegos de google play para android 
/// 
/// </summary>
public class PlayGames : MonoBehaviour
{
	public GameObject panelIsSignIn, buttonSignIn, buttonUiSave;

	public Sprite gameCenterSignIN;
	/// <summary>
	/// Static copies of the inspector references, filled in Awake, so static callbacks such as the
	/// sign-in result can reach the UI.
	/// </summary>
	private static UnityEngine.GameObject panelSignInStatic = null;
	private static Button buttonsIsSignInStatic;
	private static Button buttonLeaderBoard;
	private static Button buttonArchievements;

	/**
	 * Activates saved games.
	 */
	private static bool isSaveClound = false;
	/// <summary>
	/// Set by SaveToCloud and cleared by LoadFromCloud; SavedGameSelected and SavedGameOpened read
	/// it to choose between writing and reading.
	/// </summary>
	private static bool mSaving;

	void Awake ()
	{
		panelSignInStatic = panelIsSignIn;
		buttonsIsSignInStatic = buttonSignIn.GetComponent<Button> ();
		if (buttonsIsSignInStatic != null) {
			buttonsIsSignInStatic.onClick.AddListener (
			() => {
				InicioSesionGooglePlayStatic ();
			}
			);
		}

		// transform.Find returns null when the child is absent, so the panel must have children
		// named ButtonLeaderBoard and ButtonArchievements or this line throws.
		buttonLeaderBoard = panelIsSignIn.transform.Find ("ButtonLeaderBoard").GetComponent<Button> ();
		if (buttonLeaderBoard != null) {
			buttonLeaderBoard.onClick.AddListener (
			() => {
				showLeaderBoardStatic ();
			}
			);
		}

		buttonArchievements = panelIsSignIn.transform.Find ("ButtonArchievements").GetComponent<Button> ();
		if (buttonArchievements != null) {
			buttonArchievements.onClick.AddListener (
			() => {
					showArchivements ();
				}
			);
		}

		if (buttonUiSave != null && isSaveClound) {
			buttonUiSave.SetActive (true);
			Button buttonUiSavebu = buttonUiSave.GetComponent<Button> ();
			buttonUiSavebu.onClick.AddListener (
				() => {
					LoadFromCloud ();
				}
			);

		}

		if (isSaveClound) {
			PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder ().EnableSavedGames ().Build ();
			PlayGamesPlatform.InitializeInstance (config);
		}
		PlayGamesPlatform.DebugLogEnabled = false;
		// Activate makes Play Games the Social.Active platform, which the casts to
		// PlayGamesPlatform below depend on.
		PlayGamesPlatform.Activate ();
	}

	void Start ()
	{
		// On the first launch automaticSignIN returns true; the flag is then set to 1 before
		// signing in and only a successful sign-in sets it back to 0, so a failed or cancelled
		// attempt stops automatic sign-in on later launches until the user signs in from the
		// button.
		if (automaticSignIN ()) {
			setAutomaticSignIN (true);
			InicioSesionGooglePlayStatic ();
		}
	}

	public static void setAutomaticSignIN (bool automaticSignIN)
	{
		PlayerPrefs.SetInt ("automaticSignIN", automaticSignIN ? 1 : 0);
	}

	/// <summary>
	/// Returns true on the very first call, recording that it happened, and afterwards only while
	/// the automaticSignIN preference is 0 or unset.
	/// </summary>
	public static bool automaticSignIN ()
	{
		if (isFirtstTimeAutomatic ()) {
			saveFirstTime (true);
			return true;
		} else {
			return PlayerPrefs.GetInt ("automaticSignIN", 0) == 0;
		}	
	}

	public static void saveFirstTime (bool firtsTime)
	{
		PlayerPrefs.SetInt ("isFirtstTimeAutomatic", firtsTime ? 1 : 0);
	}

	public static bool isFirtstTimeAutomatic ()
	{
		return PlayerPrefs.GetInt ("isFirtstTimeAutomatic", 0) == 0;
	}

	public static void InicioSesionGooglePlayStatic ()
	{
		Social.localUser.Authenticate ((bool success) => {
			if (success) {
				panelSignInStatic.SetActive (true);
				buttonsIsSignInStatic.gameObject.SetActive (false);
				setAutomaticSignIN (false);
				if (isSaveClound) {
					// SaveToCloud sets mSaving and starts writing progress under this name;
					// OpenSavedGame then starts a separate read of the same name, and neither
					// waits for the other.
					SaveToCloud ("partida_guardada");
					OpenSavedGame ("partida_guardada");
				}
			} else {
				panelSignInStatic.SetActive (false);
				buttonsIsSignInStatic.gameObject.SetActive (true);
			}
		});
	}

	public void showLeaderBoard ()
	{
		showLeaderBoardStatic ();
	}

	public static void showLeaderBoardStatic ()
	{
		Debug.Log (Social.localUser.authenticated);
		// Without a session this only starts sign-in; the board is not shown afterwards, so the
		// user must ask again.
		if (Social.localUser.authenticated) {
			Social.ShowLeaderboardUI ();
		} else {
			InicioSesionGooglePlayStatic ();
		}
	}

	public static void showLeaderBoard (string id)
	{
		if (Social.localUser.authenticated) {
			PlayGamesPlatform.Instance.ShowLeaderboardUI (id);
		} else {
			InicioSesionGooglePlayStatic ();
		}
	}

	public static void showLeaderBoardGameMode ()
	{

		// Game modes 1 to 6 each pick one board; any other mode does nothing.
		switch (GamePref.getGameMode()) {
		case 1:
			showLeaderBoard ("YOUR_LEADERBOARD_ID_MODE_1");
			break;
		case 2:
			showLeaderBoard ("YOUR_LEADERBOARD_ID_MODE_2");
			break;
		case 3:
			showLeaderBoard ("YOUR_LEADERBOARD_ID_MODE_3");
			break;
		case 4:
			showLeaderBoard ("YOUR_LEADERBOARD_ID_MODE_4");
			break;
		case 5:
			showLeaderBoard ("YOUR_LEADERBOARD_ID_MODE_5");
			break;
		case 6:
			showLeaderBoard ("YOUR_LEADERBOARD_ID_MODE_6");
			break;
		}

	}

	public static void reportScore (int poins)
	{
		// Scores go to the board of the current game mode; other modes report nothing.
		switch (GamePref.getGameMode()) {
		case 1:
			reportScore (poins, "YOUR_LEADERBOARD_ID_MODE_1");
			break;
		case 2:
			reportScore (poins, "YOUR_LEADERBOARD_ID_MODE_2");
			break;
		case 3:
			reportScore (poins, "YOUR_LEADERBOARD_ID_MODE_3");
			break;
		case 4:
			reportScore (poins, "YOUR_LEADERBOARD_ID_MODE_4");
			break;
		case 5:
			reportScore (poins, "YOUR_LEADERBOARD_ID_MODE_5");
			break;
		case 6:
			reportScore (poins, "YOUR_LEADERBOARD_ID_MODE_6");
			break;
		}
		
	}

	private static void reportScore (int points, string id)
	{
		// The report's result is ignored.
		Social.ReportScore (points, id.Trim (), (bool success) => {
		});
	}

	public void showArchivements ()
	{
		showArchivementsStatic ();
	}

	public static void showArchivementsStatic ()
	{
		Debug.Log (Social.localUser.authenticated);
		if (Social.localUser.authenticated) {
			Social.ShowAchievementsUI ();
		} else {
			InicioSesionGooglePlayStatic ();
		}
	}

	public static void unlockArchievement ()
	{
		switch (GamePref.getGameMode()) {
		case 1:
			unlockArchievement ("YOUR_ACHIEVEMENT_ID_MODE_1");
			break;
		case 2:
			unlockArchievement ("YOUR_ACHIEVEMENT_ID_MODE_2");
			break;
		case 3:
			unlockArchievement ("YOUR_ACHIEVEMENT_ID_MODE_3");
			break;
		case 4:
			unlockArchievement ("YOUR_ACHIEVEMENT_ID_MODE_4");
			break;
		case 5:
			unlockArchievement ("YOUR_ACHIEVEMENT_ID_MODE_5");
			break;
		case 6:
			unlockArchievement ("YOUR_ACHIEVEMENT_ID_MODE_6");
			break;
		}
	}                                     

	private static void unlockArchievement (string id)
	{
		// Reporting 100 percent progress unlocks the achievement; the result is ignored.
		Social.ReportProgress (id.Trim (), 100.0f, (bool success) => {
		});
	}

	public static void unlockArchievementIncrementBy1 (string id)
	{
		unlockArchievementIncrement (id, 1);
	}

	public static void unlockArchievementIncrement (string id, int steps)
	{
		// Calls the Play Games instance directly rather than Social; the result is ignored.
		PlayGamesPlatform.Instance.IncrementAchievement (
			id, steps, (bool success) => {
		});
	}

	public static void OpenSavedGame (string filename)
	{
		ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
		// Reads from cache or network and resolves conflicting versions by keeping the one with
		// the longest playtime.
		savedGameClient.OpenWithAutomaticConflictResolution (filename,
			DataSource.ReadCacheOrNetwork, ConflictResolutionStrategy.UseLongestPlaytime, 
			OnSavedGameOpened);
	}

	private static void OnSavedGameOpened (SavedGameRequestStatus status, ISavedGameMetadata game)
	{
		// On success the data is read into OnSavedGameDataRead; any other status is dropped
		// without a log.
		if (status == SavedGameRequestStatus.Success) {
			((PlayGamesPlatform)Social.Active).SavedGame.ReadBinaryData (game, OnSavedGameDataRead);
		}
	}

	public void LoadFromCloud ()
	{
		Debug.Log ("Loading game progress from the cloud.");
		// Cleared so the selection callback reads the chosen game instead of writing it.
		mSaving = false;

		// Show select UI
		((PlayGamesPlatform)Social.Active).SavedGame.ShowSelectSavedGameUI ("Select saved game to load",
			4,
			false, false,
			SavedGameSelected);
	}

	public static void SaveToCloud (string filename)
	{
		// Without an authenticated user nothing happens, not even the select UI.
		if (Social.Active.localUser.authenticated) {
			Debug.Log ("Saving progress to the cloud...");
			mSaving = true;

			// A null name shows the select UI with new-save and delete enabled; a given name is
			// opened and written directly.
			if (filename == null) {
				// Show select UI
				((PlayGamesPlatform)Social.Active).SavedGame.ShowSelectSavedGameUI ("Save game progress",
					4,
					true, true,
					SavedGameSelected);
			} else {
				// Save directly.
				((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution (
					filename,
					DataSource.ReadCacheOrNetwork, ConflictResolutionStrategy.UseLongestPlaytime, 
					SavedGameOpened);
			}
		}
	}

	// Callback invoked when the "New Saved Game" UI item or an existing saved game is selected.
	public static void SavedGameSelected (SelectUIStatus status, ISavedGameMetadata game)
	{
		if (status == SelectUIStatus.SavedGameSelected) {
			// handle selected game save
			string filename = game.Filename;
			Debug.Log ("opening saved game:  " + game);
			if (mSaving) {
				// Choosing the new-save entry yields an empty filename, so a name is built from
				// "save" plus the DateTime.ToBinary value of the current time; loads keep the name
				// as given.
				if (filename == null || filename.Length == 0) {
					filename = "save" + DateTime.Now.ToBinary ();
				}
			}
			// Open the game with the selected filename. The OpenWithAutomaticConflictResolution method is used
			// for game in which save data is for the latest save only.
			((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution (filename,
				DataSource.ReadCacheOrNetwork, ConflictResolutionStrategy.UseLongestPlaytime, SavedGameOpened);

		} else {
			// handle error or cancellation
			Debug.LogWarning ("Error selecting save game: " + status);
		}
	}

	public static void SavedGameOpened (SavedGameRequestStatus status, ISavedGameMetadata game)
	{
		
		if (status == SavedGameRequestStatus.Success) {
			// mSaving, set by whichever of LoadFromCloud or SaveToCloud ran last, decides whether
			// this open leads to a write or a read.
			if (mSaving) {
				// Create the saved game object
				ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
				SavedGameMetadataUpdate.Builder builder = new SavedGameMetadataUpdate.Builder ();
				// Played time is set to the current time of day, e.g. saving at 14:30 records 14.5
				// hours; the longest-playtime conflict rule works on this value.
				builder = builder.WithUpdatedPlayedTime (DateTime.Now.TimeOfDay)
					.WithUpdatedDescription ("Saved game at " + DateTime.Now);
				Texture2D savedImage = getScreenshot ();
				if (savedImage != null) {
					byte[] pngData = savedImage.EncodeToPNG ();
					// The PNG bytes are already encoded, so the texture is destroyed at once to
					// free it.
					Destroy (savedImage);
					builder = builder.WithUpdatedPngCoverImage (pngData);
				}
				SavedGameMetadataUpdate updatedMetadata = builder.Build ();
				// The payload is GamePref.getProgress(); the write result goes to
				// OnSavedGameWritten, which does nothing.
				savedGameClient.CommitUpdate (game, updatedMetadata, GamePref.getProgress(), OnSavedGameWritten);

			} else {
				((PlayGamesPlatform)Social.Active).SavedGame.ReadBinaryData (game, OnSavedGameDataRead);
			}
		} else {
			Debug.LogWarning ("Error opening game: " + status);
		}
	}

	public static void OnSavedGameWritten (SavedGameRequestStatus status, ISavedGameMetadata game)
	{
	}

	public static Texture2D getScreenshot ()
	{
		Texture2D screenImage = new Texture2D (1024, 700);
		// Reads the lower left of the screen, at most 1024 × 700, so it fits both the screen and
		// the texture.
		screenImage.ReadPixels (new Rect (0, 0, Math.Min (Screen.width, 1024), Math.Min (Screen.height, 700)), 0, 0);
		return screenImage;
	}

	/// <summary>
	/// Pogr4essar los datos
	/// </summary>
	/// <param name="status">Status.</param>
	/// <param name="data">Data.</param>
	public static void OnSavedGameDataRead (SavedGameRequestStatus status, byte[] data)
	{
		if (status == SavedGameRequestStatus.Success) {
			// The bytes are decoded with the platform's default text encoding and stored as
			// progress; failed reads are dropped silently.
			GamePref.saveProgress (System.Text.Encoding.Default.GetString (data));
		}
	}

}
