/*
 * Prepares a dialog's look when it wakes. It scales the ImageBackground child to suit the screen
 * orientation. When default colours are on, it tints every text, button and background from a
 * DialogDefaultColors component two levels up. With isAutoScale set, Update rescales the
 * background as the device turns.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogDefault : MonoBehaviour
{

	public bool isAutoScale = false;
	public bool isDefaultColours = true;

	private DialogDefaultColors dialogsColors;
	private GameObject imageBackground;

	void Awake ()
	{
		// The dialog must have a direct child named ImageBackground.
		imageBackground = transform.Find ("ImageBackground").gameObject;

		if (isDefaultColours) {
			// Colours come from the grandparent, so the dialog must sit exactly two levels below
			// the object holding DialogDefaultColors.
			dialogsColors = transform.parent.parent.GetComponent<DialogDefaultColors> ();
		
			// Adds an Image so the backdrop colour set at the end of Awake has a target.
			if (gameObject.GetComponent<Image> () == null) {
				gameObject.AddComponent<Image> ();
			}
		}
		
		SetScale ();
		
		//TEXTS
		if (isDefaultColours) {
			Text[] texts = gameObject.GetComponentsInChildren<Text> ();
			foreach (Text t in texts) {
				t.color = dialogsColors.colorTexts;
			}
			
			//BUTTONS
			Button[] buttons = gameObject.GetComponentsInChildren<Button> ();
			foreach (Button b in buttons) {
				// Buttons whose parent name starts with "Grid" keep their own colours.
				if (!b.transform.parent.name.StartsWith ("Grid")) {
					ColorUtil.setColorToButton (dialogsColors.colorButtons, b);
					if (b.GetComponentInChildren<Text> () != null) {
						b.GetComponentInChildren<Text> ().color = dialogsColors.colorButtonsText;
					}
				}
			}
			
			//BACKGROUNDS
			imageBackground.GetComponent<Image> ().color = dialogsColors.colorBackground;
			// The dialog's own Image gets the transparent backdrop colour, while the inner
			// background gets the solid one.
			gameObject.GetComponent<Image> ().color = dialogsColors.colorBackgroundTransparent;
		}
	}

	private void SetScale ()
	{
		// Landscape halves the background size; portrait and any other orientation use full size.
		if (isLandscape ()) {
			setScaleBackgroundLandscape ();
		} else {
			setScaleBackgroundPortrait ();
		}
	}

	private bool isLandscape ()
	{
		return 	Screen.orientation == ScreenOrientation.Landscape ||
				Screen.orientation == ScreenOrientation.LandscapeLeft ||
				Screen.orientation == ScreenOrientation.LandscapeRight;
	}

	private bool isPortrait ()
	{
		return 	Screen.orientation == ScreenOrientation.Portrait ||
				Screen.orientation == ScreenOrientation.PortraitUpsideDown;
	} 

	void Update ()
	{
		if (isAutoScale) {
			// Compares the physical device orientation with the screen orientation and rescales
			// only when they differ; face-up, face-down and unknown readings change nothing.
			if (isInputLandscape () && !isLandscape()) {
				setScaleBackgroundLandscape ();
			} else if (isInputPortrait () && !isPortrait()) {
				setScaleBackgroundPortrait ();
			}
		}
	}

	private void setScaleBackgroundLandscape ()
	{
		imageBackground.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
	}

	private void setScaleBackgroundPortrait ()
	{
		imageBackground.transform.localScale = new Vector3 (1f, 1f, 1f);
	}

	private static bool isInputPortrait ()
	{
		return 	Input.deviceOrientation == DeviceOrientation.Portrait ||
				Input.deviceOrientation == DeviceOrientation.PortraitUpsideDown;
	}

	private static bool isInputLandscape ()
	{
		return 	Input.deviceOrientation == DeviceOrientation.LandscapeLeft ||
				Input.deviceOrientation == DeviceOrientation.LandscapeRight;
	}
}
