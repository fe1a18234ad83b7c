using UnityEngine;

/// <summary>
/// The player's health is one level for each of Element's three components, each from 0 to 1 and
/// full at the start. When any level reaches 0, the player has died.
/// </summary>
public class PlayerHealth : Singleton<PlayerHealth> {
	
	internal float[] levels = { 1.0f, 1.0f, 1.0f };
	
	/// <summary>
	/// A negative amount heals.
	/// </summary>
	public void DamageAll(float amount){
		for (int i = 0; i < levels.Length; i++){
			levels[i] = Mathf.Clamp(levels[i] - amount, 0.0f, 1.0f);
		}
		CheckForDeath();
	}
	
	/// <summary>
	/// Elemental damage hits each level by the factor of the enemy's component against that level's.
	/// </summary>
	public void TakeDamage(float damage, bool doesElementalDamage, Element.Component component){
		if (doesElementalDamage == false){
			DamageAll(damage);
			return;
		}
		for (int i = 0; i < levels.Length; i++){
			float factor = Element.ElementalDamageFactor(component, (Element.Component) i);
			levels[i] = Mathf.Clamp(levels[i] - damage * factor, 0.0f, 1.0f);
		}
		CheckForDeath();
	}
	
	private void CheckForDeath(){
		foreach (float level in levels){
			if (level <= 0.0f){
				Game.Instance.PlayerDied();
				return;
			}
		}
	}
	
}
