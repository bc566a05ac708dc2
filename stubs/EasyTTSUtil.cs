// Stand-in for the EasyTTS text-to-speech plug-in: prints what is initialised, spoken and stopped.
using UnityEngine;

public class EasyTTSUtil {
	private static string language = null;
	private static string engine = "";

	public static void Initialize (string language, string engine) {
		if (language != EasyTTSUtil.language || engine != EasyTTSUtil.engine) {
			Debug.Log ("TTS: initialised " + language + " (" + engine + ")");
		}
		EasyTTSUtil.language = language;
		EasyTTSUtil.engine = engine;
	}

	public static void SpeechAdd (string text) {
		if (language != null) {
			Debug.Log ("TTS: speak " + text);
		}
	}

	// Speech is printed whole when added, so there is nothing left to interrupt.
	public static void StopSpeech () {
	}

	public static void Stop () {
		if (language != null) {
			language = null;
			Debug.Log ("TTS: stopped");
		}
	}

	public static void OpenTTSSetting () {
		Debug.Log ("TTS: settings opened");
	}

	public static string GetDefaultEngineName () {
		return engine;
	}
}
