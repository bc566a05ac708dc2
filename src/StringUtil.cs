    using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;


public class StringUtil {


	private static string userNou = "<ENCRYPTION_KEY>";

	private static System.Random rnd = new System.Random();

	public static string firtsCapital(string s) {
		if (string.IsNullOrEmpty(s)) {
			return string.Empty;
		}
		return char.ToUpper(s[0]) + s.Substring(1);
	}

	/// <summary>
	/// delete DOT finish pahrse illegal orthographic. example: "sun is shining . " this pahsre would than delete the last DOT and return.
	/// </summary>
	/// <returns>Without final DOT. Example:    "sun is shining . " "would be delete the last dot"</returns>
    /// <param name='s'>
    /// s.
    /// </param>
    public static string deleteFinalDOT(string s)
    {
		
		if (string.IsNullOrEmpty(s)) {
			return string.Empty;
		}
        s = s.Trim();
		//Si que es poden acabar amb DOT 
		if (s.EndsWith("...")) {
			return s;
		}
		if (s.EndsWith("..")){
			return s.Substring(0, s.Length-2);
		}
		
		if (s.EndsWith(".")) {
			return s.Substring(0, s.Length-1);
        }
		return s;
	}

    /// <summary>
    /// Shuffles the list in place.
    /// </summary>
    /// <param name="answers">Answers.</param>
    public static void shuffleList (List<string> answers) {
		for (int i = 0; i < answers.Count; i++) {
			string temp = answers[i];
			int randomIndex = rnd.Next(i, answers.Count);
			answers[i] = answers[randomIndex];
			answers[randomIndex] = temp;
		}
	}

	/// <summary>
	/// Make a letter random (a..z) lowercase.
	/// </summary>
	/// <returns>the random letter.</returns>
	public static char GetLetterRandom() {
		int randomNumber = rnd.Next(0, 26); // Zero to 25
		char letter = (char)('a' + randomNumber);
		return letter;
	}



	/// <summary>
	/// Shuffle the specified list.
	/// </summary>
	/// <param name="list">List.</param>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	public static void Shuffle<T>(IList<T> list)
	{
		int n = list.Count;  
		while (n > 1) {  
			int k = (rnd.Next(0, n) % n);
			n--;  
			T value = list[k];  
			list[k] = list[n];  
			list[n] = value;  
		}  
	}

	/// <summary>
	/// Gets the button text from a Button
	/// </summary>
	/// <returns>The button text.</returns>
	/// <param name="b">B.</param>
	public static string getButtonText(Button b) {
		Text text =  b.GetComponentInChildren<Text>();
		
		if (text == null) {
			Debug.LogError ("text == null");
			return string.Empty;
		}
		return text.text;
	}

	public static int Count(string txt,string txtToCount)
    {
		int count = 0;
		for (int i = 0; i < txt.Length; i++)
		{
			if (txt[i].ToString().Equals(txtToCount))
				count++;
		}
		Logs.info(count.ToString());
		return count;
	}

	public static string DecryptUsernamePassword(string cipherText)
    {

		if (string.IsNullOrEmpty (cipherText)) {
			return cipherText;
		}
		PKCSKeyGenerator kg = new PKCSKeyGenerator(userNou, new byte[8],  20, 1);
		ICryptoTransform decryptor = kg.Decryptor;
		byte[] back_from_base64 = Convert.FromBase64String(cipherText);
		byte[] plainText = decryptor.TransformFinalBlock(back_from_base64, 0, back_from_base64.Length);

		return Encoding.UTF8.GetString(plainText);
		
	}

}
