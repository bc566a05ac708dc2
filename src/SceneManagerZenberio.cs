using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneManagerZenberio : MonoBehaviour {

	public static string GameScene = "GameScene";

	/// <summary>
	/// Set in Start and used to host the locked-level toast, so it stays null until a
	/// SceneManagerZenberio has started.
	/// </summary>
	private static MonoBehaviour mono;

	// Use this for initialization
	void Start () {
		mono = this;
	}

	public void openScene(string scene){
		openSceneStatic (scene);
	}

	public static void openSceneStatic(string scene){
		SceneManager.LoadScene (scene);
	}

	public void openScene(int game){
		goToScene (game);
	}

	public static void goToScene(int game){

		// Level 1 is always playable; others need GamePref.isLevelOpen.
		if (game == 1 || GamePref.isLevelOpen (game)) {
			GamePref.saveGameMode (game);
			// Entering a mode always restarts from nivell 1.
			GamePref.saveNivell (1);

			FullBanner.showInterstitialOneTime ();
			openSceneStatic (GameScene);
		} else {
			Util.showToast (mono, "Nivell Bloquejat", 2);
		}

	}

	public static string loadedLevelName(){
		return SceneManager.GetActiveScene ().name;
	}

}
