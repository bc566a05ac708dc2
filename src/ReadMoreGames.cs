/*
 * Downloads a text file listing games at startup and logs each of its lines; getURLImatge builds
 * the matching image address under the img folder.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class ReadMoreGames : MonoBehaviour {
	
	private string URL = "http://apps.example/APPS/CADEVLIB/moregames";
	private string FILE = "games.txt";

	// Use this for initialization
	void Start () {
		readServerCopyLocal();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void readServerCopyLocal(){
        WWW resultFromServer = new WWW(getURL());
        StartCoroutine(CopyToLocal(resultFromServer));
	}

	IEnumerator CopyToLocal(WWW resultFromServer)
	{
		yield return resultFromServer;
		// The reply is split on newlines, so a trailing newline yields a final empty line that is
		// logged too.
		string[] information = resultFromServer.text.Split('\n');
        for (int i = 0; i < information.Length; i++) {
            Logs.info(information[i]);
        }
    }

	public string getURL(){
		return URL+"/"+FILE;
	}

	public string getURLImatge(string nomImage){
		return URL+"/img/"+nomImage;
	}
}
