using UnityEngine;

/// <summary>
/// A behaviour of which the scene holds one: Awake makes this object Instance.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : Singleton<T> {
	
	static T _instance;
	
	public static T Instance {
		get {
			return _instance;
		}
	}
	
	public virtual void Awake(){
		_instance = (T) this;
	}
	
}
