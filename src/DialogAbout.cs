/*
 * Fills an About dialog with the app's icon, product name, version and company name each time the
 * dialog is shown, and hides the dialog when OK is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogAbout : MonoBehaviour
{
	private Image imageAppLogo;
	private Text textAppName;
	private Text textVersion;
	private Text textDeveloped;
	private Button buttonOK;

	void Awake ()
	{
		// Child paths are fixed; a missing child makes Find return null and the GetComponent call
		// throw.
		imageAppLogo = transform.Find ("ImageBackground/ImageAppLogo").GetComponent<Image> ();
		textAppName = transform.Find ("ImageBackground/TextAppName").GetComponent<Text> ();
		textVersion = transform.Find ("ImageBackground/TextVersion").GetComponent<Text> ();
		textDeveloped = transform.Find ("ImageBackground/TextDeveloped").GetComponent<Text> ();

		buttonOK = transform.Find ("ImageBackground/ButtonOK").GetComponent<Button> ();
		if (buttonOK != null) {

			// The OK button must also carry a TextScript, whose tagName is set here.
			buttonOK.GetComponent<TextScript>().tagName = "OK";

			buttonOK.onClick.AddListener (() => {
				gameObject.SetActive(false);
			});
		}
	}

	void OnEnable()
	{
		// Loads a sprite named ic_launcher from a Resources folder; if none exists, the logo
		// sprite becomes null.
		imageAppLogo.sprite = Resources.Load<Sprite>("ic_launcher");
		textAppName.text = Application.productName;
		textVersion.text = Application.version;
		textDeveloped.text = Application.companyName;
	}
}
