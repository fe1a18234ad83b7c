/*
 * Raises OnTap when the object's collider gets a mouse press, but only if something has
 * subscribed.
 */
using UnityEngine;

public class Button : MonoBehaviour {
	
	public event System.Action OnTap;
	
	public void OnMouseDown(){
		if (OnTap != null) { 
			OnTap();
		}
	}
	
}
