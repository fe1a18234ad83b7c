using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// this.Cached<T>() looks up a component of the caller's object once and keeps it for that caller.
/// </summary>
public static class CachedComponents {
	
	static ConditionalWeakTable<Component, Dictionary<System.Type, Component>> _caches = new ConditionalWeakTable<Component, Dictionary<System.Type, Component>>();
	
	public static T Cached<T>(this Component owner) where T : Component {
		Dictionary<System.Type, Component> cache = _caches.GetOrCreateValue(owner);
		Component component;
		if (cache.TryGetValue(typeof(T), out component) == false){
			component = owner.GetComponent<T>();
			cache[typeof(T)] = component;
		}
		return (T) component;
	}
	
}
