using UnityEngine;

/// <summary>
/// Be aware this will not prevent a non singleton constructor
///   such as `T myT = new T();`
/// To prevent that, add `protected T () {}` to your singleton class.
/// 
/// As a note, this is made as MonoBehaviour because we need Coroutines.
/// </summary>
public class Singleton<T>: MonoBehaviour where T : Singleton<T> {
	private static T _mInstance;
	protected static Singleton<T> mInstance { 
		get {
			if (!_mInstance) {
				T[] managers = FindObjectsOfType(typeof(T)) as T[];
				
				if (managers.Length != 0) {
					if (managers.Length == 1) {
						_mInstance = managers [0];
						return _mInstance;
					} else {
						Debug.LogError ("You have more than one " + typeof(T).Name + " in the scene. You only need 1, it's a singleton!");
						
						foreach (T manager in managers) {
							Destroy (manager.gameObject);
						}
					}
				}
			
				GameObject manager2 = new GameObject (typeof(T).Name, typeof(T));
				_mInstance = manager2.GetComponent<T> ();
			}
			return _mInstance;
		}
		set {
			_mInstance = value as T;
		}
	}
}
