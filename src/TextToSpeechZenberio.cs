using System;
using UnityEngine;
using System.Collections.Generic;

public class TextToSpeechZenberio : Singleton<TextToSpeechZenberio> {

	public static TextToSpeechZenberio instance {
		get { return (TextToSpeechZenberio)mInstance; }
		set { mInstance = value; }
	}

	private const string SO = "sonido";
	private static Dictionary<string, int> he;

	private bool isLoad = false; 

		void Start ()
		{
				inicializeSpeaker ();
		}
		
	void OnDisable()
	{
		stop ();
	}

	/// <summary>
	/// Inicializes the speaker.
	/// Make always before to use the Speaker
	/// </summary>
	public void inicializeSpeaker(){
		if (isSound ()) {
				EasyTTSUtil.Initialize (getIdioma (), "com.google.android.tts");
		}
	}

	/// <summary>
	/// Saves the sound.
	/// </summary>
	/// <param name="isSound">If set to <c>true</c> is sound.</param>
	public void saveSound(bool isSound){
		PlayerPrefs.SetInt (SO, isSound ? 1 : 0);
		
	}

	/// <summary>
	/// Is Speaker ON. Use this before use the Speaker
	/// </summary>
	/// <returns><c>true</c>, if sound speaker is activated.<c>false</c> otherwise.</returns>
	public bool isSound(){
		return PlayerPrefs.GetInt (SO, 0) == 1;
	}

	/// <summary>
	/// Gets the idioma.
	/// (1) TextToSpeechZenberio.Idioma.getIdioma()
	/// </summary>
	/// <returns>The idioma.</returns>
	private string getIdioma() {

		switch (Idioma.getIdioma()) {
		case "es":
		case "ca":
			return "es-ES";
		case "fr":
			return "fr-FR";
		case "it":
			return "it-IT";
		case "pt":
			return "pt-PT";
		case "de":
			return "de-DE";
		case "hu":
			return "hu-HU";
		default:
			return "en-GB";

		}
	}


	void OnApplicationQuit() {
		EasyTTSUtil.Stop();
	}

	/// <summary>
	/// Speak the text
	/// (2) TextToSpeechZenberio.instance.speak(String text);
	/// </summary>
	/// <param name="txt">
	/// A <see cref="String"/>
	/// </param>
	public void speak(String txt){
		if (!isLoad) {
			inicializeSpeaker();
		}
		stop ();
		EasyTTSUtil.SpeechAdd(txt);
		
	}
	/// <summary>
	/// Speak the text if TextToSpeechZenberio is on
	/// (3) TextToSpeechZenberio.instance.read("key traduction");
	/// </summary>
	/// <param name="txt">
	/// A <see cref="String"/>
	/// </param>
	public void read(String txt){
		if (isSound ()) {
			speak(txt);
		} else {
			stop ();
		}
	}
	/// <summary>
	/// Speak the Traduction of the text if TextToSpeechZenberio is on
	/// (4) TextToSpeechZenberio.instance.readTraduccion("key traduction");
	/// </summary>
	/// <param name="txt">
	/// A <see cref="String"/>
	/// </param>
	public void readTraduccion(String txt){
		if (isSound ()) {
			speak(Idioma.getText(txt));
		} else {
			stop ();
		}
	}		

	/// <summary>
	/// 
	/// (5) TextToSpeechZenberio.instance.Destroy();
	/// 
	/// </summary>
	public void Destroy(){
		stop ();
		Destroy (this);

	}

		/// <summary>
		/// 
		/// (6) TextToSpeechZenberio.instance.stop();
		/// </summary>
		public void stop(){
				EasyTTSUtil.StopSpeech ();
		}

		/// <summary>
		/// 
		/// (6) TextToSpeechZenberio.instance.openSettings();
		/// 
		/// Opens the TextToSpeech settings of the system.
		/// </summary>
		public void openSettings(){
				EasyTTSUtil.OpenTTSSetting ();
		}
		
		/// <summary>
		/// 
		/// (6) TextToSpeechZenberio.getEngineName();
		/// 
		/// Gets the name of the default TextToSpeech Engine
		/// </summary>
		public string getEngineName(){
				return EasyTTSUtil.GetDefaultEngineName ();
		}
}
