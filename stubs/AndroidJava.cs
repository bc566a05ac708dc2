// Stand-in for Unity's Android Java bridge: the Intent, Uri, activity and package-manager calls the game makes; no other app is installed.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class AndroidJavaObject {
		private string className;
		private object[] args;
		private string action, type;
		private List<string> extras = new List<string> ();

		public AndroidJavaObject (string className, params object[] args) {
			this.className = className;
			this.args = args;
		}

		public T GetStatic<T> (string fieldName) {
			if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity") {
				return (T)(object)new AndroidJavaObject ("android.app.Activity");
			}
			if (className == "android.content.Intent" && (fieldName.StartsWith ("ACTION_") || fieldName.StartsWith ("EXTRA_"))) {
				string[] parts = fieldName.Split (new char[] { '_' }, 2);
				return (T)(object)("android.intent." + parts [0].ToLower () + "." + parts [1]);
			}
			// Other static fields throw NotSupportedException, whereas Unity reads any Java field
			// through JNI.
			throw new NotSupportedException (className + "." + fieldName);
		}

		public void Call (string methodName, params object[] args) {
			invoke (methodName, args);
		}

		public T Call<T> (string methodName, params object[] args) {
			return (T)invoke (methodName, args);
		}

		public T CallStatic<T> (string methodName, params object[] args) {
			return (T)invoke (methodName, args);
		}

		private object invoke (string methodName, object[] args) {
			switch (className + "." + methodName) {
			case "android.content.Intent.setAction":
				action = (string)args [0];
				return this;
			case "android.content.Intent.setType":
				type = (string)args [0];
				return this;
			case "android.content.Intent.putExtra":
				extras.Add (args [0] + "=" + args [1]);
				return this;
			case "android.app.Activity.startActivity":
				// startActivity only logs the intent and launches nothing, unlike Unity, which
				// calls the Java activity.
				Debug.Log ("startActivity: " + args [0]);
				return null;
			case "android.app.Activity.getPackageManager":
				return new AndroidJavaObject ("android.content.pm.PackageManager");
			case "android.content.pm.PackageManager.getLaunchIntentForPackage":
				return null;
			case "android.net.Uri.parse":
				return new AndroidJavaObject ("android.net.Uri", args [0]);
			}
			throw new NotSupportedException (className + "." + methodName);
		}

		public override string ToString () {
			if (className == "android.content.Intent") {
				return "action=" + action + " type=" + type + " extras={" + string.Join (", ", extras) + "}";
			}
			if (className == "android.net.Uri") {
				return (string)args [0];
			}
			return className;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base (className) {
		}
	}
}
