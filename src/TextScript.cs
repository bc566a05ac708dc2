/*
 * Fills its own Text, or failing that the first child Text, with the Idioma translation of
 * tagName, upper-cased when mayusculas is set; it refreshes on enable and whenever setTagName is
 * called.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextScript : MonoBehaviour
{
	public bool mayusculas;

	public string tagName = string.Empty;

	private void OnEnable ()
	{
		setLenguage ();
	}

	public void setLenguage ()
	{
		// An empty tag leaves the text untouched.
		if (!tagName.Equals (string.Empty)) {
			Text t = GetComponent<Text> ();
			if (t != null) {
				setText (t);
			} else {
				Text tC = GetComponentInChildren<Text> ();
				if (tC != null) {
					setText (tC);
				}
			}
		}
	}

	private void setText (Text t)
	{
		t.text = getText (tagName);
	}

	private string getText (string tag)
	{
		
		if (!tag.Equals (string.Empty)) {
			tag = mayusculas ? Idioma.getTextUp (tag) : Idioma.getText (tag);
		} 
		return tag;
	}

	public void setTagName (string tagN)
	{
		tagName = tagN;
		setLenguage ();
	}
}
