/*
 * One second after it starts, replaces its own object with the explosion prefab at the same pose
 * and passes its Projectile damage on to it.
 */
using UnityEngine;

public class AOEShot : MonoBehaviour {
	
	public GameObject explosion;
	
	// Use this for initialization
	void Start () {
		Invoke("Kaboom", 1f);
	}
	
	void Kaboom(){
		GameObject boom = 
		(GameObject) GameObject.Instantiate(explosion, transform.position, transform.rotation);
		boom.GetComponent<Projectile>().damage = 
			gameObject.GetComponent<Projectile>().damage;
		GameObject.Destroy(gameObject);
	}
}
