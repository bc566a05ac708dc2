/*
 * Shows a server-driven notice dialog for updates, advertisements or messages. Awake starts
 * downloading the app's own message file, falling back to a shared one, and saveInformation caches
 * the reply in PlayerPrefs. The dialog itself is built from the reply cached on an earlier run,
 * because the download finishes later. showDialog parses that cached line and checks version and
 * language, then create applies per-message filters, fills the dialog and wires its buttons. A
 * saved day stamp, a per-message opt-out and the static shaMostrat flag limit how often anything
 * appears.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using System.Collections.Generic;

public class DialogNotification : MonoBehaviour
{

    private const string ZENBERIO_FOLDER = "CADEVLIB";

    private const string URL = "http://apps.example/APPS";
    private const string URL_IMAGE = "/CADEVLIB/moregames/img/";

    private Image imageTitleMessage;

	//DIALOG NOTIFICATION
	
    private bool debug = false;

    /// <summary>
    /// Type codes read from field 1 of the cached line; any other value takes the default branch of
    /// create's switch.
    /// </summary>
    private const int CRITICAL_UPDATE = 1;
    private const int UPDATE = 2;
    private const int PUBLICITY = 3;
    private const int INTERNAL_MESSAGE = 4;
    private const int MESSAGE = 5;

    private const string BOTO_OK = "OK";
    private const string BOTO_DESCARGAR = "download";
    private const string BOTO_CANCELAR = "close";
    private const string BOTO_DESPRES = "later";
    private const string BOTO_NO_GRACIES = "no_thanks";

    /// <summary>
    /// File names requested from the server; the iPhone one is used when Platform.isIPhone() is
    /// true.
    /// </summary>
    internal string FILE_ANDROID = "messageUnityAndroid.txt";
    internal string FILE_IPHONE = "messageUnityIphone2.txt";

    /// <summary>
    /// Static so DialogRateUs reads and sets it too; true once either dialog is shown, reset in
    /// each Awake.
    /// </summary>
    public static bool shaMostrat = false;

    void Awake() {
		// With no saved stamp getTicks returns 0, so lastDate is year 1 and the gap is far more
		// than one day.
		DateTime todayDate = new DateTime(DateTime.Today.Ticks);
		DateTime lastDate = new DateTime(getTicks());
		TimeSpan travelTime = (todayDate - lastDate);
		downloadNotifications();
        shaMostrat = false;

        // The very first launch never shows the dialog; it only records that the app has been
        // opened.
        if (isFirstOpenApp())
        {
            saveFirstOpenApp(false);
            showLogError("Dialog No Created isFirstOpenApp");
        }
        else if(travelTime.Days >= 1)
        {
            showDialog();
        }
        else
        {
            showLogError("Dialog No Created travelTime.Days >= 1 " + (travelTime.Days >= 1));
        }
    }
	
	/// <summary>
	/// Saves today's midnight ticks; Awake then shows nothing until the date is at least one day
	/// later.
	/// </summary>
	private void saveTicks(){
		PlayerPrefs.SetString("DialogNoti", DateTime.Today.Ticks+"");
	}
	
	/// <summary>
	/// A stamp of 0 lets the next launch show the dialog no matter when it was last postponed.
	/// </summary>
	private void resetTicks(){
		PlayerPrefs.SetString("DialogNoti", "0");
	}

	private long getTicks(){
		return long.Parse(PlayerPrefs.GetString("DialogNoti", "0"));
	}
	
	private void showDialog(){
        if (shaMostrat)
        {
            showLogError("Dialog No Created s'ha mostrat el dialog rate us: " + shaMostrat);
            return;
        }
		try{
			// Cached fields, semicolon-separated: 0 id, 1 type, 2 minimum version, 3 maximum
			// version, 4 language, 5 package, 6 image name, 7 message, 8 French message, 9 Spanish
			// message. A line with too few fields throws here and is only logged by the catch.
			string[] infor = getSplitInformation();
	        string message_id = infor[0].Trim();
			int MESSAGE_TYPE = Convert.ToInt16(infor[1].Trim());
			float min_version = (float)Convert.ToDouble(infor[2].Trim());
			float max_version = (float)Convert.ToDouble(infor[3].Trim());		
			string language = infor[4].Trim();
			string package = infor[5].Trim();
            string namePhoto = infor[6].Trim();
			string missatge = infor[7].Trim();
            if (Idioma.getIdioma().Equals("fr")){
                missatge = infor[8].Trim();
            }
            else if (Idioma.getIdioma().Equals("es"))
            {
                missatge = infor[9].Trim();
            }
	
			// The app version is read as one number and both ends are inclusive, so version 1.5
			// passes for minimum 1.0 and maximum 2.0.
			float currentVersion = (float)Convert.ToDouble(Application.version);
			
			if (currentVersion >= min_version && currentVersion <= max_version){
				if (isLanguageCorrect(language)){
                    showLogError("Dialog es crea missatge llengua: " + language);
                    create(MESSAGE_TYPE, Application.productName, missatge, package, message_id, namePhoto);
				}else{
                    showLogError("Dialog No Created No lenguage correct: " + language);
				}
			} else{
                showLogError("Dialog No Created No version correct: " + currentVersion);
			}
		} catch(Exception e){
			Logs.exception(e, this);
		}
	}

    private bool isLanguageCorrect(string language)
    {
        // "all" in any letter case matches every language; otherwise the code must equal the
        // current language ignoring case.
        return (language.ToLower().Equals("all") || language.ToLower().Equals(Idioma.getIdioma().ToLower()));
    }

    private void downloadNotifications()
    {
        readServerCopyLocal(false);
    }

    private void readServerCopyLocal(bool isZenberioMsg)
    {
        WWW resultFromServer = new WWW(getURL(isZenberioMsg));
        StartCoroutine(getResultFromServer(resultFromServer, isZenberioMsg));
    }

    IEnumerator getResultFromServer(WWW resultFromServer, bool isZenberioMsg)
    {
        yield return resultFromServer;

		// A reply is rejected when it is null, has fewer than 6 fields or starts with "<", which
		// the check treats as markup rather than message text.
		bool resposta = resultFromServer.text == null || resultFromServer.text.Split(';').Length < 6 || resultFromServer.text.StartsWith("<");

        if (resposta)
        {
            if (isZenberioMsg)
            {
                showLog("Dialog no hi ha missatge vàlid ni a l'aplicació ni ha zenberio ");
            }
            else
            {
                showLog("Dialog com que no hi ha missatge de la pròpia aplciació, vaig a buscar el general!");
                // Only the app's own file falls back, to the shared folder; a failed shared
                // request ends the chain, so at most two requests are made.
                readServerCopyLocal(true);
            }
        }
        else
        {
            saveInformation(resultFromServer.text);
        }
    }

    private string getURL(bool isZenberioMsg)
    {
        string url = string.Empty;
        string FILE = FILE_ANDROID;
        if (Platform.isIPhone())
        {
            FILE = FILE_IPHONE;
        }
        if (isZenberioMsg)
        {
            url = URL + "/" + ZENBERIO_FOLDER + "/" + FILE;
        }
        else
        {
            // The app's own file sits in a folder named after Application.identifier; the shared
            // one sits in the fixed folder constant.
            url = (URL + "/" + Application.identifier + "/" + FILE);
        }
        showLog("PATH: " + url);
        return url;
    }

    void create(int MESSAGE_TYPE, string title, string missatge, string package, string message_id, string namePhoto)
    {
        showLogError("Dialog mètode create()" + MESSAGE_TYPE + " " + title + " " + missatge + " " + package + " " + message_id + " " + namePhoto);

        // Id 0 means no message; a non-numeric id throws and is caught in showDialog.
        if (int.Parse(message_id) == 0) {
            showLogError("Dialog No Created int.Parse(message_id) == 0");
            return;
        }

        if (isDontShowMore(message_id, package)) {
            showLogError("Dialog No Created isDontShowMore");
            return;
        }
		
		// An advertisement for this very app, matched through IphoneId, is not shown.
		if (MESSAGE_TYPE == PUBLICITY && package.Equals(IphoneId.getIphoneId(Application.identifier)))
		{
            showLogError("Dialog No Created MESSAGE_TYPE == PUBLICITY && package.Equals(IphoneId.getIphoneId(Application.identifier))");
			return;
		}
		
        if (Util.isAppIsntalled(package)) {
            showLogError("Dialog No Created isAppIsntalled");
            return;
        }

        showLogError("Dialog Created " + package);
        // Starts fetching the image named in the cache; the advertisement branch below uses the
        // image cached by an earlier download.
        StartCoroutine(coDownloadImage(URL + URL_IMAGE + getImageName()));

        Transform body = transform.Find("Body");

        if (body == null)
        {
            return;
        }
        // Set only once the body exists, so a missing body leaves other dialogs free to show.
        shaMostrat = true;
        body.gameObject.SetActive(true);

        imageTitleMessage = body.Find("ImageBackground/PanelVertical/PanelSubtitle/ImageTitleMessage").GetComponent<Image>();

		Text title_body = body.Find("ImageBackground/PanelVertical/PanelSubtitle/TextTitleMessage").GetComponent<Text>();
		Text text_body = body.Find("ImageBackground/PanelVertical/TextMessage").GetComponent<Text>(); 
		
		// The variable names cross the child names: Button2 holds child Button0 and Button0 holds
		// child Button2; the switch and listeners refer to the variables.
		Button Button2 = body.Find("ImageBackground/Buttons2/Button0").GetComponent<Button>();
		Button Button1 = body.Find("ImageBackground/Buttons2/Button1").GetComponent<Button>();
		Button Button0 = body.Find("ImageBackground/Buttons2/Button2").GetComponent<Button>();

        GameObject panelSubtitle = body.Find("ImageBackground/PanelVertical/PanelSubtitle").gameObject;

        if (MESSAGE_TYPE == PUBLICITY)
        {
            title = Idioma.getText("new_free_game");
            imageTitleMessage.sprite = Base64ToTexture2D();
            imageTitleMessage.gameObject.SetActive(true);
            panelSubtitle.SetActive(true);
        }

        title_body.text = title;

        // A message over 50 characters is shown as written; a shorter one is taken as an app name,
        // put in place of #appname in the msg_publicitat text and also used as the title,
        // replacing any title set above.
        if (missatge.Length > 50)
        {
            text_body.text = missatge;
        }
        else
        {
            string nomApp = missatge;
            text_body.text = Idioma.getText("msg_publicitat").Replace("#appname", missatge);
            title_body.text = nomApp;
        }

        // All three are enabled first, then each type hides what it does not use: critical update
        // and internal message keep one button, update and the default keep two, advertisement
        // keeps three.
        Button0.gameObject.SetActive(true);
        Button1.gameObject.SetActive(true);
        Button2.gameObject.SetActive(true);

        switch (MESSAGE_TYPE) {
            case CRITICAL_UPDATE:
                Button0.gameObject.GetComponentInChildren<Text>().text = Idioma.getText(BOTO_DESCARGAR);
                Button1.gameObject.SetActive(false);
                Button2.gameObject.SetActive(false);
                break;
            case UPDATE:
                Button0.gameObject.GetComponentInChildren<Text>().text = Idioma.getText(BOTO_DESCARGAR);
                Button1.gameObject.GetComponentInChildren<Text>().text = Idioma.getText(BOTO_CANCELAR);
                Button2.gameObject.SetActive(false);
                break;
            case PUBLICITY:
                Button0.gameObject.GetComponentInChildren<Text>().text = Idioma.getText(BOTO_DESCARGAR);
                Button2.gameObject.GetComponentInChildren<Text>().text = Idioma.getText(BOTO_NO_GRACIES);
                Button1.gameObject.GetComponentInChildren<Text>().text = Idioma.getText(BOTO_DESPRES);
                break;
            case INTERNAL_MESSAGE: 
                Button0.gameObject.GetComponentInChildren<Text>().text = Idioma.getText(BOTO_OK);
                Button1.gameObject.SetActive(false);
                Button2.gameObject.SetActive(false);
                break;
			default:
                Button0.gameObject.GetComponentInChildren<Text>().text = Idioma.getText(BOTO_OK);
                Button1.gameObject.GetComponentInChildren<Text>().text = Idioma.getText(BOTO_CANCELAR);
                Button2.gameObject.SetActive(false); 
				break;
           }

        Button0.onClick.AddListener(() => {
            // The action is chosen by comparing the label with the translated download text, so
            // only types labeled download call Util.goToRateApp with the package.
            if (Button0.GetComponentInChildren<Text>().text.Equals(Idioma.getText(BOTO_DESCARGAR)))
            {
                if (MESSAGE_TYPE == PUBLICITY)
				{
	                dontShowMore(message_id, package);
                }
                Util.goToRateApp(package);
            }
            body.gameObject.SetActive(false);
        });

        Button1.onClick.AddListener(() =>
        {
            body.gameObject.SetActive(false);
			// Later or close postpones the dialog to the next day through the saved stamp.
			saveTicks();
        });

        Button2.onClick.AddListener(() =>
        {
            // Only "no thanks" opts this message out for good; the key joins package and id, so
            // package p and id 7 give "NO_MOREp7".
            if (Button2.GetComponentInChildren<Text>().text.Equals(Idioma.getText(BOTO_NO_GRACIES)))
            {
                dontShowMore(message_id, package);
            }
            body.gameObject.SetActive(false);
        });
    }

    void dontShowMore(string message_id, string package) {
        PlayerPrefs.SetInt("NO_MORE" + package + message_id, 1);
    }

    bool isDontShowMore(string message_id, string package) {
        return PlayerPrefs.GetInt("NO_MORE" + package + message_id, 0) == 1;
    }

    void saveFirstOpenApp(bool firtsCoins) {
        // Passing false stores 1, which makes isFirstOpenApp false from then on.
        PlayerPrefs.SetInt("firts_time_open_app", firtsCoins ? 0 : 1);
    }

    bool isFirstOpenApp() {
        return PlayerPrefs.GetInt("firts_time_open_app", 0) == 0;
    }

    void saveInformation(string info) {
        if (!info.Trim().Equals(string.Empty)) {
            if (getSplitInformation().Length >= 6) {
                showLog(
                    "getPackageName() " + getPackageName()
                    + " info.Split(';')[5].Trim( " + info.Split(';')[5].Trim()
                    + " getId() " + getId()
                    + " info.Split(';')[0].Trim() " + info.Split(';')[0].Trim());
                // When the new reply's id or package differs from the cached one, the stamp is
                // reset so the new message can show on the next launch without waiting a day; the
                // comparison runs before the new text replaces the cache.
                if (!getPackageName().Equals(info.Split(';')[5].Trim()) || !getId().Equals(info.Split(';')[0].Trim())) {
                    resetTicks();
                }
            }
            PlayerPrefs.SetString("text_information", info.Trim());
        }
    }

    IEnumerator coDownloadImage(string imageUrl) {
        WWW www = new WWW(imageUrl);
        yield return www;
        // The image is cached as base64 for later runs and shown now only if the title image is
        // still active.
        if (www.texture) {
            Texture2DToBase64(www.texture);
            if (imageTitleMessage != null && imageTitleMessage.gameObject.activeInHierarchy)
            {
                imageTitleMessage.sprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0.5f, 0.5f));
            }
        }    
    }

    string getInformation()
    {
        return PlayerPrefs.GetString("text_information", string.Empty);
    }

    public string[] getSplitInformation()
    {
		showLog("information: " + getInformation());
        return getInformation().Split(';');
    }

    string getId()
    {
        return getSplitInformation()[0].Trim();
    }

    string getPackageName()
    {
        return getSplitInformation()[5].Trim();
    }

    string getImageName()
    {
        return getSplitInformation()[6].Trim();
    }

    public bool hasInformation()
    {
        return !getInformation().Equals(string.Empty);
    }

    void Texture2DToBase64(Texture2D texture)
    {
        byte[] bytes = texture.EncodeToPNG();
        string data = Convert.ToBase64String(bytes);
        if (!data.Trim().Equals(string.Empty)) {
            PlayerPrefs.SetString("base64_sprite", data);
        }
    }

    Sprite Base64ToTexture2D() {
        if (!PlayerPrefs.HasKey("base64_sprite")) {
            return null;
        }
        // The cached PNG bytes are decoded back; LoadImage then sizes the texture from the image
        // data.
        Byte[] imageBytes = Convert.FromBase64String(PlayerPrefs.GetString("base64_sprite"));
        int width, height;
        GetImageSize(imageBytes, out width, out height);
        Texture2D texture = new Texture2D(width, height, TextureFormat.ARGB32, false, true);
        texture.hideFlags = HideFlags.HideAndDontSave;
        texture.filterMode = FilterMode.Point;
        texture.LoadImage(imageBytes);
        return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
    }

    void GetImageSize(byte[] imageData, out int width, out int height) {
        // Each value is two bytes read big-endian by ReadInt, at offsets 18 and 22.
        width = ReadInt(imageData, 3 + 15);
        height = ReadInt(imageData, 3 + 19);
    }

    int ReadInt(byte[] imageData, int offset) {
        // For example, bytes 0x01 and 0x2C give 256 + 44 = 300.
        return (imageData[offset] << 8) | imageData[offset + 1];
    }

    private void showLogError(string txt) {
        // debug is false, so these helpers write nothing unless that flag is changed.
        if (debug) Debug.LogError("DialogN: " + txt);
    }

    private void showLog(string txt) {
        if (debug) Debug.Log("DialogN: " + txt);
    }
}
