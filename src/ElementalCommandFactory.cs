/*
 * Builds a new command for an element and a sphere shape, and attaches the element's sound. Attack
 * always fires weapon type 0 carrying the element itself, while Movement and Defense vary per
 * element as the branches show. Any element outside the six named here, such as Null or Void,
 * matches no branch and yields null, and ElementalSphere skips a null command.
 */
using UnityEngine;

public class ElementalCommandFactory : Singleton<ElementalCommandFactory> {

	public AudioClip soulSound;
	public AudioClip electricSound;
	public AudioClip plasmaSound;
	public AudioClip fireSound;
	public AudioClip mercurySound;
	public AudioClip lifeSound;
	
	public IElementalCommand CommandForElement(Element element, ElementalAspect aspect){
		
		// Stays null unless the element matches a branch, so callers must handle a null result.
		IElementalCommand command = null;
		
		if (element == Element.Soul){
			if (aspect == ElementalAspect.Movement){
				command = new DudCommand();
			} else if (aspect == ElementalAspect.Attack){
				command = new FireWeaponCommand().WeaponType(0).ElementalType(element);
			} else if (aspect == ElementalAspect.Defense){
				command = new HealCommand();
			}
			// Set after the inner branch so all aspects of an element share its sound; this needs
			// aspect to be one of the three enum values, or command is still null here.
			command.clip = soulSound;
		} else if (element == Element.Electricity){
			if (aspect == ElementalAspect.Movement){
				command = new DudCommand();
			} else if (aspect == ElementalAspect.Attack){
				command = new FireWeaponCommand().WeaponType(0).ElementalType(element);
			} else if (aspect == ElementalAspect.Defense){
				command = new HealCommand();
			}
			command.clip = electricSound;
		} else if (element == Element.Plasma){
			if (aspect == ElementalAspect.Movement){
				// Plasma moves at factor 2 and Mercury at 1, so Plasma travels twice as far per
				// call.
				command = new MoveCommand().SpeedFactor(2.0f);
			} else if (aspect == ElementalAspect.Attack){
				command = new FireWeaponCommand().WeaponType(0).ElementalType(element);
			} else if (aspect == ElementalAspect.Defense){
				command = new AttractRepulseCommand();
			}
			command.clip = plasmaSound;
		} else if (element == Element.Fire){
			if (aspect == ElementalAspect.Movement){
				command = new TurboCommand();
			} else if (aspect == ElementalAspect.Attack){
				command = new FireWeaponCommand().WeaponType(0).ElementalType(element);
			} else if (aspect == ElementalAspect.Defense){
				command = new DudCommand();
			}
			command.clip = fireSound;
		} else if (element == Element.Mercury){
			if (aspect == ElementalAspect.Movement){
				command = new MoveCommand().SpeedFactor(1.0f);
			} else if (aspect == ElementalAspect.Attack){
				command = new FireWeaponCommand().WeaponType(0).ElementalType(element);
			} else if (aspect == ElementalAspect.Defense){
				command = new HurtCommand();
			}
			command.clip = mercurySound;
		} else if (element == Element.Life){
			if (aspect == ElementalAspect.Movement){
				command = new SpinoutCommand();
			} else if (aspect == ElementalAspect.Attack){
				command = new FireWeaponCommand().WeaponType(0).ElementalType(element);
			} else if (aspect == ElementalAspect.Defense){
				command = new HealCommand();
			}
			command.clip = lifeSound;
		}
		
		return command;
	}
}
