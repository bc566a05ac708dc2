/*
 * Translations are stored in the file tsv, which separates the translations with tabs
 *
 * */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using UnityEngine.UI;

public class Idioma : MonoBehaviour
{

	/// <summary>
	/// PlayerPrefs key holding the chosen language code; saveIdioma writes it and getIdioma reads
	/// it.
	/// </summary>
	private const string IDIOMA = "IDIOMA";
	public const string ENGLISH = "en";
	public const string FRENCH = "fr";
	public const string SPANISH = "es";
	public const string GERMAN = "de";
	public const string CATALAN = "ca";
	public const string ITALIAN = "it";
	public const string PORTUGUESE = "pt";
	public const string DUTCH = "nl";
	public const string HUNGARY = "hu";
	public const string RUSSIAN = "ru";
	public const string ROMANES = "ro";
	public const string POLONES = "pl";
	public const string THAILANDES = "th";
	public const string NORUEG = "no";


	/// <summary>
	/// Name of the TextAsset passed to Resources.Load, so the table must sit in a Resources folder
	/// under this name.
	/// </summary>
	private static string stringName = "string";

	public static string path = "Assets/ZenberioLib/Resources/";
	/// <summary>
	/// Static table from key (first column, trimmed) to the text of the current language; every
	/// caller shares it and only updateTranslations rebuilds it.
	/// </summary>
	private static Dictionary<string, string> translations = new Dictionary<string, string> ();


	void Start ()
	{
		updateTranslations ();
	}

	public void changeLanguage (string lang)
	{
		changeLanguageStatic (lang);
	}

	public static void changeLanguageStatic (string lang)
	{
		// Saving comes first because it reloads the table; the labels below then read the new
		// language.
		saveIdioma (lang);

		// FindObjectsOfType returns only active objects; inactive labels pick up the language
		// later through TextScript.OnEnable.
		Text[] data = GameObject.FindObjectsOfType<Text> ();
		foreach (var texto in data) {
			if (texto.GetComponent<TextScript> () != null) {
				texto.GetComponent<TextScript> ().setLenguage ();
			}
		}

		Button[] buttons = GameObject.FindObjectsOfType<Button> ();
		foreach (var button in buttons) {
			if (button.GetComponent<TextScript> () != null) {
				button.GetComponent<TextScript> ().setLenguage ();
			}
		}
	}

	public static void updateTranslations ()
	{
		
		TextAsset res = (TextAsset)Resources.Load (stringName, typeof(TextAsset));

		// If the asset is missing, the previous table is kept.
		if (res != null) {

			translations.Clear ();
			StringReader sr = new StringReader (res.text);
			string line = sr.ReadLine ();

			// The first line is the header; its columns name the languages and give the column to
			// read.
			int pos = getPosicioIdioma (line, getIdioma ());

			while ((line = sr.ReadLine ()) != null) {
				if (line.Split ('\t').Length > pos) {
					// Rows shorter than that column are skipped and a repeated key keeps its last
					// row, e.g. header key\ten\tes with language es gives column 2, so row
					// hi\tHello\tHola stores hi -> Hola.
					translations [line.Split ('\t') [0].Trim ()] = line.Split ('\t') [pos];
				}
			}
			sr.Close ();
		}
	}

	public static string getTextUp (string tag)
	{
		return getText (tag).ToUpper ();
	}

	public static string getText (string tag)
	{
		// Loads lazily when nothing has been read yet, so callers need not wait for Start.
		if (translations.Count == 0) {
			updateTranslations ();
		}

		string res = tag;
		// A missing key or a blank translation falls back to the key itself.
		if (translations.ContainsKey (tag) && !translations [tag].Trim ().Equals (string.Empty)) {
			res = translations [tag];
		} 
		return res.Replace ("<br>", "\n");
	}

	private static int getPosicioIdioma (string txt, string idioma)
	{
		int pos = 1; //per defecte ingles
		string[] linia = txt.Split ('\t');
		// Column 0 holds keys, so the search starts at 1; matching ignores case.
		for (int i = 1; i < linia.Length; i++) {
			if (idioma.ToLower ().Equals (linia [i].ToLower ())) {
				pos = i;
				break;
			}
		}
		return pos;
	}

	public static void saveIdioma (string idioma)
	{
		PlayerPrefs.SetString (IDIOMA, idioma);
		updateTranslations ();
	}

	public static void saveIdioma ()
	{

		// Only six system languages are mapped; any other one stores English.
		switch (Application.systemLanguage) {
		case SystemLanguage.English:
			saveIdioma (ENGLISH);
			break;
		case SystemLanguage.French:
			saveIdioma (FRENCH);
			break;
		case SystemLanguage.German:
			saveIdioma (GERMAN);
			break;
		case SystemLanguage.Italian:
			saveIdioma (ITALIAN);
			break;
		case SystemLanguage.Portuguese:
			saveIdioma (PORTUGUESE);
			break;
		case SystemLanguage.Spanish:
			saveIdioma (SPANISH);
			break;
		default://english
			saveIdioma (ENGLISH);

			break;
		}
		updateTranslations ();
	}

	public static string getIdioma ()
	{
		return PlayerPrefs.GetString (IDIOMA, ENGLISH);
	}

	public static bool isSavedIdioma ()
	{
		return PlayerPrefs.HasKey (IDIOMA);
	}
}
