/*
 * Handles going back from an optional on-screen button and from the Escape key, which Unity also
 * reports for the Android back key. Either path quits the app or opens a configured scene.
 */
using UnityEngine.UI;
using UnityEngine;

public class BackButton : MonoBehaviour
{
	public bool isQuitOnBack = false;
	public Button ButtonBack;
	public string scene = "MainScene";

	private void Start ()
	{
		if (ButtonBack != null) {
			ButtonBack.onClick.AddListener (() => {
				DoBack ();
			});
		}
	}
	
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			DoBack ();
		}
	}

	private void DoBack(){
		if (isQuitOnBack) {
			// Quit is skipped in the editor, where it has no effect.
			if (!Application.isEditor) {
				Application.Quit ();
			}
		} else {
			SceneManagerZenberio.openSceneStatic (scene);
		}
	}
}
