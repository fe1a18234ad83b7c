/*
 * Three flags, Soul, Plasma and Mercury, name eight elements, and this type gives each one mixing,
 * a colour, a material lookup and a damage table. Equality compares only the three flags, so two
 * values with the same flags are equal however they were built. For the six elements other than
 * Null and Void, the damage factor follows how many flags differ: one flag gives neighbor damage,
 * two give normal damage and three give opposite damage.
 */
using UnityEngine;

public struct Element {
	
	public enum Component {
		Soul,
		Plasma,
		Mercury
	}
	
	static public Element Soul = new Element(true, false, false);
	static public Element Electricity = new Element(true, true, false);
	static public Element Plasma = new Element(false, true, false);
	static public Element Fire = new Element(false, true, true);
	static public Element Mercury = new Element(false, false, true);
	static public Element Life = new Element(true, false, true);
	static public Element Null = new Element(false, false, false);
	static public Element Void = new Element(true, true, true);
	
	/// <summary>
	/// Multipliers returned by ElementalDamageFactor.
	/// </summary>
	public const float neighborDamage = 0.5f;
	public const float normalDamage = 1.0f;
	public const float oppositeDamage = 2.0f;
	
	private bool _hasSoul;
	private bool _hasPlasma;
	private bool _hasMercury;
	
	private Element(bool hasSoul, bool hasPlasma, bool hasMercury) {
		_hasSoul = hasSoul;
		_hasPlasma = hasPlasma;
		_hasMercury = hasMercury;
	}
	
	/// <summary>
	/// Only the first flag set in the argument is added, checked in the order Soul, Plasma,
	/// Mercury; adding Fire (Plasma and Mercury) adds just Plasma. The struct changes in place and
	/// a copy is returned, so a caller working on a property's copy must assign the result back, as
	/// ElementalSpawner does.
	/// </summary>
	public Element AddElement(Element element){
		if (element._hasSoul){
			AddComponent(Component.Soul);
		} else if (element._hasPlasma){
			AddComponent(Component.Plasma);
		} else if (element._hasMercury){
			AddComponent(Component.Mercury);
		}
		return this;
	}
	
	public Element AddComponent(Component component){
		if (component == Component.Soul){
			_hasSoul = true;
		} else if (component == Component.Plasma){
			_hasPlasma = true;
		} else if (component == Component.Mercury){
			_hasMercury = true;
		}
		return this;
	}
	
	public Color Color {
		get {
			// Mercury drives red, Plasma drives green and Soul drives blue; Fire gives yellow (1,
			// 1, 0).
			return new Color(_hasMercury ? 1.0f : 0.0f, _hasPlasma ? 1.0f : 0.0f, _hasSoul ? 1.0f : 0.0f);
		}
	}
	
	public Material Material {
		get {
			return ElementalMaterials.Instance.GetMaterialForElement(this);
		}
	}
	
	/// <summary>
	/// Casting null or a non-Element object throws, and the catch turns that into false.
	/// </summary>
	public override bool Equals (object o) {
		try {
			return this == (Element) o;
		} catch {
			return false;
		}
	}
	
	public override int GetHashCode() {
		// Packs the flags as decimal digits, so Fire gives 11 and Void gives 111, and equal values
		// share a hash.
		return (_hasSoul ? 1 : 0)*100 + (_hasPlasma ? 1 : 0)*10 + (_hasMercury ? 1 : 0);
	}
	
	/// <summary>
	/// Any component other than Soul or Mercury maps to Plasma.
	/// </summary>
	public static Element ElementForComponent(Component component){
		if (component == Component.Soul){
			return Soul;
		} else if (component == Component.Mercury){
			return Mercury;
		} else {
			return Plasma;
		}
	}
	public static float ElementalDamageFactor(Element weapon, Component target){
		return ElementalDamageFactor(weapon, ElementForComponent(target));
	}
	public static float ElementalDamageFactor(Component weapon, Element target){
		return ElementalDamageFactor(ElementForComponent(weapon), target);
	}
	public static float ElementalDamageFactor(Component weapon, Component target){
		return ElementalDamageFactor(ElementForComponent(weapon), ElementForComponent(target));
	}
	
	/// <summary>
	/// A Void weapon deals nothing, a Null weapon deals normal damage to any target including Null,
	/// and an element never hurts itself. Otherwise the factor counts the flags that differ: Soul
	/// against Fire differs in all three and gives 2.0. A Null or Void target hit by any other
	/// weapon matches no branch and gets normalDamage from the end.
	/// </summary>
	public static float ElementalDamageFactor(Element weapon, Element target){
	
		if (weapon == Void){
			return 0.0f;
		}
		if (weapon == Null){
			return normalDamage;
		}
		if (weapon == target){
			return 0.0f;
		}
		if (weapon == Soul){
			if (target == Electricity){
				return neighborDamage;
			} else if (target == Plasma){
				return normalDamage;
			} else if (target == Fire){
				return oppositeDamage;
			} else if (target == Mercury){
				return normalDamage;
			} else if (target == Life){
				return neighborDamage;
			}
		}
		if (weapon == Electricity){
			if (target == Soul){
				return neighborDamage;
			} else if (target == Plasma){
				return neighborDamage;
			} else if (target == Fire){
				return normalDamage;
			} else if (target == Mercury){
				return oppositeDamage;
			} else if (target == Life){
				return normalDamage;
			}
		}
		if (weapon == Plasma){
			if (target == Soul){
				return normalDamage;
			} else if (target == Electricity){
				return neighborDamage;
			} else if (target == Fire){
				return neighborDamage;
			} else if (target == Mercury){
				return normalDamage;
			} else if (target == Life){
				return oppositeDamage;
			}
		}
		if (weapon == Fire){
			if (target == Soul){
				return oppositeDamage;
			} else if (target == Electricity){
				return normalDamage;
			} else if (target == Plasma){
				return neighborDamage;
			} else if (target == Mercury){
				return neighborDamage;
			} else if (target == Life){
				return normalDamage;
			}
		}
		if (weapon == Mercury){
			if (target == Soul){
				return normalDamage;
			} else if (target == Electricity){
				return oppositeDamage;
			} else if (target == Plasma){
				return normalDamage;
			} else if (target == Fire){
				return neighborDamage;
			} else if (target == Life){
				return neighborDamage;
			}
		}
		if (weapon == Life){
			if (target == Soul){
				return neighborDamage;
			} else if (target == Electricity){
				return normalDamage;
			} else if (target == Plasma){
				return oppositeDamage;
			} else if (target == Fire){
				return normalDamage;
			} else if (target == Mercury){
				return neighborDamage;
			}
		}
		
		// We should never get here, because all cases have been handled.
		
		return normalDamage;
	}
	
	/// <summary>
	/// Equal when all three flags match; != is its exact negation.
	/// </summary>
	public static bool operator ==(Element x, Element y){
        if (x._hasSoul == y._hasSoul && x._hasPlasma == y._hasPlasma && x._hasMercury == y._hasMercury){
			return true;
		}
		return false;
    }
	
	public static bool operator !=(Element x, Element y){
        if (x._hasSoul == y._hasSoul && x._hasPlasma == y._hasPlasma && x._hasMercury == y._hasMercury){
			return false;
		}
		return true;
    }
	
}
