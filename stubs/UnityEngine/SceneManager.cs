// Stand-in for the Unity engine (UnityEngine.SceneManagement): scenes are built by the host's registered builders.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		internal Scene(string name)
		{
			this.name = name;
		}

		public string name { get; private set; }

		/// <summary>The active scene's root objects in creation order, inactive ones included; not those kept by
		/// DontDestroyOnLoad.</summary>
		public GameObject[] GetRootGameObjects()
		{
			return Player.objects.FindAll(go => go.transform.parent == null && !go.keep).ToArray();
		}
	}

	public static class SceneManager
	{
		internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static string active = string.Empty;

		/// <summary>Host hook: the builder that makes a scene's objects, as the editor's scene file would.</summary>
		public static void RegisterScene(string name, Action build)
		{
			builders[name] = build;
		}

		/// <summary>At the end of the frame, every object not kept by DontDestroyOnLoad goes and the scene is built.</summary>
		public static void LoadScene(string sceneName)
		{
			if (builders.ContainsKey(sceneName)) {
				Player.pendingScene = sceneName;
			} else {
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
			}
		}

		public static Scene GetActiveScene()
		{
			return new Scene(active);
		}
	}
}
