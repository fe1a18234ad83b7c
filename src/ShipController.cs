/*
 * Moves the ship sideways with physics forces, spawns elemental weapon effects at its position,
 * and reports enemy hits to the player's health. Left and Right push along the ship's local right
 * axis, scaled by speed and boostFactor, only while useAcceleration is on. FireWeapon spawns a
 * Soul, Mercury or Plasma effect on every call, but a Life, Electricity or Fire effect only while
 * hasFired is false. The first call sets hasFired, and Update then runs the cooldown that clears
 * it.
 */
using UnityEngine;

/// <summary>
/// Ship Controller: This class is to be used in conjuction with hardware device inputs to move the ship
/// </summary>
public class ShipController : MonoBehaviour
{
	public GameObject[] soulEffects;
	public GameObject[] mercuryEffects;
	public GameObject[] plasmaEffects;
	public GameObject[] fireEffects;
	public GameObject[] lifeEffects;
	public GameObject[] elecEffects;
	
	public bool hasFired = false;
	
	//Movement On/Off
	public bool useAcceleration = true;
	//Speed values, used to hone gameplay feel
	public int speed = 10;
	public int rotationSpeed = 10;
	
	public float weaponCooldown = 5.0f;
	public float cooldownReset = 5.0f;
	
	void Update()
	{
		// The timer runs only after a shot. With cooldownReset at 5 it drops below zero after
		// about five seconds, then resets and allows the next bonus effect.
		if (hasFired) { weaponCooldown -= Time.deltaTime; }
		if (weaponCooldown < 0)
		{
			weaponCooldown = cooldownReset;
			hasFired = false;
		}
	}
	
	public void Left(float boostFactor = 1)
	{	
		if(useAcceleration)
			rigidbody.AddForce (-transform.right * speed * boostFactor);
	}
	
	public void Right(float boostFactor = 1)
	{	
		if(useAcceleration)
			rigidbody.AddForce (transform.right * speed * boostFactor);
	}
	public void FireWeapon(int effectIndex, Element ElementType)
	{
		// Any index of 1 or more becomes 0, so such indexes only ever reach the first entry of
		// each effect array.
		if (effectIndex >= 1)
		{
			effectIndex = 0;
		}
		if (ElementType == Element.Soul)
		{
			Instantiate(soulEffects[effectIndex],transform.position, transform.rotation);
		} 
		else if (ElementType == Element.Mercury) 
		{
			Instantiate(mercuryEffects[effectIndex],transform.position, transform.rotation);
		}
		else if (ElementType == Element.Plasma) 
		{
			Instantiate(plasmaEffects[effectIndex],transform.position, transform.rotation);
		}
		
		//Bonus effect
		if (!hasFired)
		{
			// This is set for any element, so even a Soul shot starts the cooldown.
			hasFired = true; //only once per fire session
			if (ElementType == Element.Life)
			{
				Instantiate(lifeEffects[effectIndex],transform.position, Quaternion.identity);
			} 
			else if (ElementType == Element.Electricity) 
			{
				Instantiate(elecEffects[effectIndex],transform.position, transform.rotation);
			}
			else if (ElementType == Element.Fire) 
			{
				Instantiate(fireEffects[effectIndex],transform.position, transform.rotation);
			}
		}
	}

	void OnTriggerEnter(Collider damageCheck)
	{
		BaseEnemy enemyCollider = damageCheck.gameObject.GetComponent<BaseEnemy>();
		if(enemyCollider != null)
		{
			Singleton<PlayerHealth>.Instance.TakeDamage(
				enemyCollider.damage, 
				enemyCollider.doesElementalDamage, 
				enemyCollider.elementComponent
			);
			Destroy (damageCheck.gameObject);
		}
	}
}
