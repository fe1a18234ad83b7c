using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The base of the game's behaviours: Cached<T>() looks up a component of this object once and
/// keeps it.
/// </summary>
public class MonoBehavclops : MonoBehaviour {
	
	private Dictionary<System.Type, Component> _cache = new Dictionary<System.Type, Component>();
	
	public T Cached<T>() where T : Component {
		Component component;
		if (_cache.TryGetValue(typeof(T), out component) == false){
			component = GetComponent<T>();
			_cache[typeof(T)] = component;
		}
		return (T) component;
	}
	
}
