// Test helper: drives the game as the start does (a fresh save folder, the host's scenes, typed commands) and
// captures what it prints; a loopback listener stands where the code's servers are, through http_proxy.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class Play : IDisposable
{
	/// <summary>
	/// What the loopback server answers, by the end of the requested URL; anything else is a 404.
	/// </summary>
	public static Dictionary<string, string> served = new Dictionary<string, string> ();

	private static TextWriter console = Console.Out;
	private StringWriter output = new StringWriter ();
	public string folder;

	static Play ()
	{
		TcpListener listener = new TcpListener (IPAddress.Loopback, 0);
		listener.Start ();
		Environment.SetEnvironmentVariable ("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		Environment.SetEnvironmentVariable ("no_proxy", null);
		new Thread (() => {
			while (true) {
				using (TcpClient client = listener.AcceptTcpClient ()) {
					Answer (client.GetStream ());
				}
			}
		}) { IsBackground = true }.Start ();
	}

	private static void Answer (NetworkStream stream)
	{
		StreamReader reader = new StreamReader (stream);
		string url = reader.ReadLine ().Split (' ') [1];
		while (!string.IsNullOrEmpty (reader.ReadLine ())) {
		}
		string body = null;
		foreach (KeyValuePair<string, string> pair in served) {
			if (url.EndsWith (pair.Key)) {
				body = pair.Value;
			}
		}
		byte[] bytes = Encoding.UTF8.GetBytes (body ?? string.Empty);
		byte[] head = Encoding.ASCII.GetBytes ((body == null ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK")
			+ "\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n");
		stream.Write (head, 0, head.Length);
		stream.Write (bytes, 0, bytes.Length);
	}

	/// <summary>
	/// A first launch on a new device, with `--debug` off as in a release build.
	/// </summary>
	public Play (bool debug = false)
	{
		folder = Path.Combine (Path.GetTempPath (), "quiz-test-" + Guid.NewGuid ().ToString ("N"));
		Console.SetOut (output);
		Player.Reset ();
		Application.persistentDataPath = folder;
		Boot.Setup (debug);
		Launch ();
	}

	/// <summary>
	/// Quits and starts again on the same device: PlayerPrefs and files stay.
	/// </summary>
	public void Launch ()
	{
		Player.Reset ();
		SceneManager.LoadScene ("MainScene");
		Player.Frame ();
	}

	/// <summary>
	/// Runs typed commands and returns what was printed since the last call.
	/// </summary>
	public string Run (params string[] lines)
	{
		foreach (string line in lines) {
			Commands.Run (line);
		}
		string printed = output.ToString ();
		output.GetStringBuilder ().Clear ();
		return printed;
	}

	/// <summary>
	/// Runs frames until the condition holds, allowing real time for a download.
	/// </summary>
	public void Until (Func<bool> condition)
	{
		DateTime end = DateTime.UtcNow.AddSeconds (10);
		while (!condition () && DateTime.UtcNow < end) {
			Player.Frame ();
			Thread.Sleep (5);
		}
		Assert.True (condition ());
	}

	public string Scene {
		get { return SceneManager.GetActiveScene ().name; }
	}

	public string Text (string path)
	{
		return Commands.Find (path).GetComponentInChildren<Text> ().text;
	}

	public bool Active (string path)
	{
		return Commands.Find (path) != null;
	}

	public bool Interactable (string path)
	{
		return Commands.Find (path).GetComponent<Button> ().interactable;
	}

	/// <summary>
	/// The four answer buttons of GameScene: text, and whether each can still be tapped.
	/// </summary>
	public string[] Answers ()
	{
		string[] answers = new string[4];
		for (int i = 0; i < 4; i++) {
			string path = "Canvas/Answers/ButtonAnswer" + (i + 1);
			answers [i] = Interactable (path) ? Text (path) : null;
		}
		return answers;
	}

	/// <summary>
	/// The index of the right answer of the question on screen, as the game stored it.
	/// </summary>
	public int Correct ()
	{
		string[] values = DataBaseAccess.getPreguntaActual ().Split (';');
		return int.Parse (values [6]);
	}

	/// <summary>
	/// Answers the question on screen, rightly or not, and waits for the next scene.
	/// </summary>
	public string Answer (bool right)
	{
		int n = right ? Correct () : (Correct () + 1) % 4;
		return Run ("click Canvas/Answers/ButtonAnswer" + (n + 1), "wait 3");
	}

	public void Dispose ()
	{
		served.Clear ();
		Player.Reset ();
		Console.SetOut (console);
		if (Directory.Exists (folder)) {
			Directory.Delete (folder, true);
		}
	}
}
