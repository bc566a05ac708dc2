// The typed commands: show, click PATH, press PATH, back, wait SECONDS, quit; each followed by one frame.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Commands
{
	/// <summary>
	/// Runs one command line and then one frame. False when the program should end.
	/// </summary>
	public static bool Run (string line)
	{
		// The line splits into at most two pieces, the command word and the rest, so a path may
		// contain spaces: "click Canvas/My Button" gives "click" and "Canvas/My Button".
		string[] words = line.Trim ().Split (new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		// A blank line runs no frame and only reports whether the game has already quit.
		if (words.Length == 0) {
			return !Player.hasQuit;
		}
		string arg = words.Length > 1 ? words [1].Trim () : string.Empty;
		float seconds;
		switch (words [0]) {
		case "quit":
			// quit ends the loop at once without running the trailing frame.
			return false;
		case "show":
			Show ();
			break;
		case "back":
			Player.PressBack ();
			break;
		case "wait":
			// The invariant culture makes "0.5" parse the same under any system locale; a bad
			// number only prints and still runs the frame.
			if (float.TryParse (arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
				Player.Wait (seconds);
			} else {
				Console.WriteLine ("wait needs seconds: " + arg);
			}
			break;
		case "click":
		case "press":
			// Find runs before the empty-path check, but the empty case is reported first, so "no
			// active object" is printed only for a real path.
			GameObject go = Find (arg);
			if (arg.Length == 0) {
				Console.WriteLine (words [0] + " needs a path");
			} else if (go == null) {
				Console.WriteLine ("no active object: " + arg);
			} else if (words [0] == "click") {
				Click (go, arg);
			} else {
				Press (go, arg);
			}
			break;
		default:
			Console.WriteLine ("unknown command: " + words [0]);
			break;
		}
		// Each command other than quit and a blank line ends with one frame, even when it only
		// printed an error.
		Player.Frame ();
		return !Player.hasQuit;
	}

	private static void Click (GameObject go, string path)
	{
		// As with a tap, onClick fires only for an interactable Button; otherwise the reason is
		// printed and nothing runs.
		Button b = go.GetComponent<Button> ();
		if (b == null) {
			Console.WriteLine ("not a button: " + path);
		} else if (!b.interactable) {
			Console.WriteLine ("disabled: " + path);
		} else {
			b.onClick.Invoke ();
		}
	}

	private static void Press (GameObject go, string path)
	{
		// Every component implementing IPointerUpHandler gets a pointer-up, in component order.
		// This is for objects that act on release and have no Button, such as MainScene's
		// ButtonShop.
		IPointerUpHandler[] handlers = go.GetComponents<Component> ().OfType<IPointerUpHandler> ().ToArray ();
		if (handlers.Length == 0) {
			Console.WriteLine ("nothing to press: " + path);
		}
		foreach (IPointerUpHandler h in handlers) {
			h.OnPointerUp (new PointerEventData ());
		}
	}

	/// <summary>
	/// The active object whose names from the scene root, joined by '/', are path.
	/// </summary>
	public static GameObject Find (string path)
	{
		// Only the first segment names a root; the rest goes to Transform.Find, which walks child
		// names. Roots are tried in order, so of two roots with the same name the first with an
		// active target wins.
		string[] parts = path.Split (new[] { '/' }, 2);
		foreach (GameObject root in SceneManager.GetActiveScene ().GetRootGameObjects ()) {
			// For example, "Canvas/Answers/ButtonAnswer1" matches the root "Canvas" and then
			// Find("Answers/ButtonAnswer1").
			Transform t = root.name != parts [0] ? null : parts.Length == 1 ? root.transform : root.transform.Find (parts [1]);
			if (t != null && t.gameObject.activeInHierarchy) {
				return t.gameObject;
			}
		}
		return null;
	}

	public static void Show ()
	{
		Scene scene = SceneManager.GetActiveScene ();
		Console.WriteLine ("scene: " + scene.name);
		foreach (GameObject root in scene.GetRootGameObjects ()) {
			Show (root.transform, root.name);
		}
	}

	/// <summary>
	/// Returning on an inactive object skips its whole subtree, so the children of an inactive
	/// dialog Body are never listed.
	/// </summary>
	private static void Show (Transform t, string path)
	{
		if (!t.gameObject.activeSelf) {
			return;
		}
		string line = path;
		Text text = t.GetComponent<Text> ();
		Button button = t.GetComponent<Button> ();
		Image image = t.GetComponent<Image> ();
		if (text != null) {
			// Newlines are escaped so each object stays on one output line.
			line += " \"" + (text.text ?? string.Empty).Replace ("\n", "\\n") + "\"";
		}
		if (button != null && !button.interactable) {
			line += " [disabled]";
		}
		if (image != null) {
			Color c = image.color;
			// A sprite prints as its name. Without a sprite the colour prints as RGBA hex, each
			// channel clamped to 0..1, scaled by 255 and rounded: (1, 0.8, 0.2, 1) prints
			// #FFCC33FF.
			line += image.sprite != null ? " <" + image.sprite.name + ">" : " #" + string.Concat (new[] { c.r, c.g, c.b, c.a }.Select (f => ((int)Math.Round (Mathf.Clamp01 (f) * 255)).ToString ("X2")));
		}
		Console.WriteLine (line);
		for (int i = 0; i < t.childCount; i++) {
			Show (t.GetChild (i), path + "/" + t.GetChild (i).name);
		}
	}
}
