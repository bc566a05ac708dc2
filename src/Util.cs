using System;
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.IO;

[AddComponentMenu("Zenberio/Util")]
public class Util : MonoBehaviour{

	public static void SendEmail(){
		SendEmail(string.Empty);
	}

	/// <summary>
	/// Send me a email.
	/// </summary>
	public static void SendEmail(string txtAdd){
		
		string email    = "support@gamestudio.example";
		string subject  = MyEscapeURL("Game bugs");
		string sms = txtAdd + "\r\n" + Application.identifier + "\r\n" + Idioma.getIdioma() + "\r\n\r\n";
		sms += "--- " + Application.productName + " " + Application.version + " ---\r\n\r\n";
		string body     = MyEscapeURL(sms);
		goToURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}

	/// <summary>
	/// My escape UR.
	/// </summary>
	/// <returns>The escape UR.</returns>
	/// <param name="url">URL.</param>
	private static string MyEscapeURL (string url){
		return WWW.EscapeURL(url).Replace("+","%20");
	}




	/// <summary>
	/// goto rate the app on Store / Play / Amazon.
	/// </summary>
	public static void goToRateApp(){
		goToRateThisApp ();
	}
	
	/// <summary>
	/// goto rate the app on Store / Play / Amazon (this app).
	/// </summary>
	public static void goToRateThisApp(){
		goToRateApp (Application.identifier);
	}
	
	
	/// <summary>
	/// goto rate the app on Store / Play / Amazon (you put the pack).
	/// </summary>
	/// <param name="pakage">Pakage.</param>
	public static void goToRateApp (string pakage){
						
		if (Platform.isAndroid()) {
			if (Application.installerName.Contains("amazon")) {
				goToURL("amzn://apps/android?p=" + pakage);	
			}else if (Application.installerName.Contains("samsung")) {
                goToURL("market://details?id=" + pakage);
            }
            else
            {
                goToURL("market://details?id=" + pakage);
            }
			
		}else if (Platform.isIPhone()) {
			goToURL("itms-apps://itunes.apple.com/app/id" + IphoneId.getIphoneId(pakage));
			
		} else {
			goToURL("market://search?q=Zenberio Games");
		}
	}
	
	/// <summary>
	/// goto My Apps in Store  / Play / Amazon.
	/// </summary>
	public static void goToMyAPPs(){
		if (Platform.isAndroid()) {
			goToURL("market://search?q=pub:Zenberio+Games");
						
		} else if (Platform.isIPhone()) {
			goToURL("https://itunes.apple.com/es/developer/sample-studio/id1000000000");
			
		} else {
			goToURL("market://search?q=Zenberio Games");
		}
	}
	
	/// <summary>
	/// Gotos an URL.
	/// </summary>
	/// <param name="url">URL String.</param>
	public static void goToURL(string url) {
		Application.OpenURL(url);
	}

	/// <summary>
	/// Gos the ZENBERIO web.
	/// </summary>
	public void goToZenberioWeb(){
				goToURL("https://www.facebook.com/SampleStudio-000000000000000");
	}
	
	/// <summary>
	/// Share the text in screen on the IpHone or the Android Intent 
	/// </summary>
	public static void share (){
		share(Idioma.getText("compartir_punts").Replace("#appname",Application.productName));
	}
	
	/// <summary>
	/// Share this text on the IpHone or the Android Intent 
	/// </summary>
	/// <param name="txt">A <see cref="System.String"/> txt to share</param>
	public static void share (string txt){
		
		if (Platform.isAndroid()) {
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			intentObject.Call<AndroidJavaObject>("setType", "text/plain");
			
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), txt + " " + getDownloadLink()); 
			
			
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			
			currentActivity.Call("startActivity", intentObject);
		}else if (Platform.isIPhone()) {
			GeneralSharingiOSBridge.ShareSimpleText(txt + " " + getDownloadLink());
		}
	}

	/// <summary>
	/// Share with screenshot
	/// </summary>
	/// <param name="txt">A <see cref="System.String"/> txt to share</param>
	public static void shareWithScreenShot (string txt){

		if (Platform.isAndroid()) {


			Texture2D ss = new Texture2D( Screen.width, Screen.height, TextureFormat.RGB24, true );
			ss.ReadPixels( new Rect(0, 0, Screen.width, Screen.height), 0, 0 );
			ss.Apply();
			
			byte[] dataToSave =  ss.EncodeToPNG();
			Destroy(ss);
			string destination = Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
			File.WriteAllBytes(destination, dataToSave);


			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			
			AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse","file://"+destination);
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), txt + " " + getDownloadLink()); 
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), getDownloadLink()); 
			intentObject.Call<AndroidJavaObject>("setType", "image/png");
			
			
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			
			currentActivity.Call("startActivity", intentObject);
		}else if (Platform.isIPhone()) {
			GeneralSharingiOSBridge.ShareSimpleText(txt + " " + getDownloadLink());
		}
	}
	
	
	
	/// <summary>
	/// Get the download link in Play.
	/// </summary>
	/// <returns>The download URL link.</returns>
	private static string getDownloadLink (){
		if (Platform.isIPhone ()) {
			return "https://itunes.apple.com/app/id" + IphoneId.getIphoneId(Application.identifier);
								
		}else {
			return "https://play.google.com/store/apps/details?id=" + Application.identifier;
		}
	}

	/// <summary>
	/// Escreen on.
	/// </summary>
	public static void screenOn(){
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
	}
	
	/// <summary>
	/// Escreen off.
	/// </summary>
	public static void screenOff(){

		Screen.sleepTimeout = SleepTimeout.SystemSetting;
	}
	
	/// <summary>
	/// Finds the by name and.
	/// </summary>
	/// <returns>The by name and.</returns>
	/// <param name="nombreDelGameObject">Nombre del game object.</param>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	public static T findByNameAndObject <T>(string nombreDelGameObject) where T: Component
	{
		
		GameObject go = GameObject.Find(nombreDelGameObject);
		if (go != null) {
			return go.GetComponent<T>();
		}
		Debug.LogError("No se ha encontrado el GameObject con el nombre " + nombreDelGameObject);
		return null;
	}
	/// <summary>
	/// Determines whether this instance is apppp installed the specified package.
	/// </summary>
	/// <returns><c>true</c> if this instance is isAppIsntalled the specified pakage; otherwise, <c>false</c>.</returns>
	/// <param name="pakage">Pakage.</param>
	public static bool isAppIsntalled (string package) {
		
		if (Platform.isAndroid()) {
			try{
				var up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject currActivity = up.GetStatic<AndroidJavaObject>("currentActivity");
				AndroidJavaObject manager = currActivity.Call<AndroidJavaObject>("getPackageManager");
				Debug.Log(" ********LaunchOtherApp ");
				AndroidJavaObject launchIntent = null;
				try{
					launchIntent = manager.Call<AndroidJavaObject>("getLaunchIntentForPackage",package);
				}catch(Exception ex){
					Debug.Log("exception"+ex.Message);
				}
				if(launchIntent == null){
					return false;
				}else{
					return true;
				}
			}catch (Exception){
				
			}
		} else if (Platform.isIPhone()) {
			return false;
		}
		
		return false;
	}

	public static void showToast(MonoBehaviour mb, string text,float seconds)
	{
		
		if (GameObject.FindGameObjectsWithTag("Toast").Length == 0){
			GameObject toastGO = Instantiate(Resources.Load("CanvasToast")) as GameObject;
			toastGO.transform.Find("Toast").transform.Find("TextToast").GetComponent<Text>().text = text;
			if (mb)
				mb.StartCoroutine(showToast(seconds));
		}	

	}

	private static IEnumerator showToast(float seconds)
	{
		
		yield return new WaitForSeconds(seconds);
		GameObject[] toasts = GameObject.FindGameObjectsWithTag("Toast");
		foreach (GameObject item in toasts)
		{
			Destroy(item);
		}

	}

	/// <summary>
	/// Delaies the action.
	/// </summary>
	/// <param name="mb">Mono behaiv</param>
	/// <param name="dTime">Time in seconds</param>
	/// <param name="callback">Do the action after the dtime.</param>
	public static void delayAction(MonoBehaviour mb,float dTime, Action callback){

		mb.StartCoroutine(delayAction(dTime,callback));
	}
	private static IEnumerator delayAction(float dTime, Action callback)
	{
		
		yield return new WaitForSeconds(dTime);
		callback();
	}
}
