using UnityEngine;

public class BaseEnemy : MonoBehaviour {
	
	public float damage;
	public bool doesElementalDamage;
	public Element.Component elementComponent;
	
}
