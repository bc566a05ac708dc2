/*
 * Joins the Idioma translations of several tags into one label on its own or first child Text,
 * refreshing whenever the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextScriptNew : MonoBehaviour
{
	public string[] tagsName;
	public bool mayusculas;
	public bool espacios = true;

	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{

	}

	private void OnEnable ()
	{
		setLenguage ();
	}

	public void setLenguage ()
	{
		if (tagsName.Length > 0) {
			Text t = GetComponent<Text> ();
			if (t != null) {
				setText (t);
			} else {
				Text tC = GetComponentInChildren<Text> ();
				if (tC != null) {
					setText (tC);
				}
			}
		} else {
			Debug.LogWarning ("idioma tagName == \"\" " + gameObject.name);	
		}
	}

	private void setText (Text t)
	{
		string tag = string.Empty;
		for (int i = 0; i < tagsName.Length; i++) {
			// The first word keeps its translated casing and later ones are lowered, unless
			// mayusculas upper-cases them all; espacios adds a space after each and the trailing
			// one is trimmed, e.g. translations Yes and No give "Yes no".
			tag += ((i >= 1? (mayusculas?getText (tagsName [i]) : getText (tagsName [i]).ToLower ()): getText (tagsName [i])) + (espacios ? " " : string.Empty));
		}

		t.text = tag.Trim ();
	}

	private string getText (string tag)
	{

		if (!tag.Equals (string.Empty)) {
			tag = mayusculas ? Idioma.getTextUp (tag) : Idioma.getText (tag);
		} 
		return tag;
	}
}
