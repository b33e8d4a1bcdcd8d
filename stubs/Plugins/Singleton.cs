// Stand-in for the native plug-ins' Singleton<T>: the one instance of a plug-in component, made on first use
// on an object of its own that survives scene loads.
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance_;

	public static T instance {
		get {
			if (instance_ == null) {
				GameObject go = new GameObject (typeof(T).Name);
				DontDestroyOnLoad (go);
				instance_ = go.AddComponent<T> ();
			}
			return instance_;
		}
	}
}
