/*
 * Where Platform.isIPhone holds, the app's own identifier is replaced by gameIdStatic; any other
 * input is returned unchanged.
 */
using UnityEngine;

public class IphoneId : MonoBehaviour
{

	private static string gameIdStatic = "YOUR_APP_STORE_ID";

	public static string getIphoneId (string pakage)
	{
		if (Platform.isIPhone () && pakage.Equals (Application.identifier)) {
			return gameIdStatic;
		}	
		return pakage;
	}
}
