/*
 * Commands that a triggered sphere runs on the player's ship, each given the sphere's spin
 * direction. ElementalSphere plays the clip once when triggering starts. Turbo, Move, Spinout and
 * AttractRepulse act only on Clockwise or CounterClockwise and ignore any other Direction value,
 * while FireWeapon, Heal and Hurt ignore direction entirely.
 */
using UnityEngine;

public abstract class IElementalCommand {
	public AudioClip clip;
	public abstract void Execute(ShipController ship, Direction direction);
}

public class DudCommand : IElementalCommand {
	public override void Execute(ShipController ship, Direction direction){
		// Do Nothing
	}
}

public class TurboCommand : IElementalCommand {
	public override void Execute(ShipController ship, Direction direction){
		// A fixed push of 6, three times the largest MoveCommand factor (2.0) that
		// ElementalCommandFactory uses.
		float turboAmount = 6.0f;
		if (direction == Direction.Clockwise){
			ship.Left(turboAmount);
		} else if (direction == Direction.CounterClockwise){
			ship.Right(turboAmount);
		}
	}
}

public class MoveCommand : IElementalCommand {
	/// <summary>
	/// Set through SpeedFactor; if it is never set it stays 0 and Execute passes a zero amount.
	/// </summary>
	private float _speedFactor;
	
	/// <summary>
	/// Clockwise moves the ship left and counter-clockwise moves it right, boosted by the speed
	/// factor.
	/// </summary>
	public override void Execute(ShipController ship, Direction direction){
		if (direction == Direction.Clockwise){
			ship.Left(_speedFactor);
		} else if (direction == Direction.CounterClockwise){
			ship.Right(_speedFactor);
		}
	}
	
	/// <summary>
	/// Returns this, so the factory can create and configure the command in one expression.
	/// </summary>
	public MoveCommand SpeedFactor(float factor){
		_speedFactor = factor;
		return this;
	}
}

public class SpinoutCommand : IElementalCommand {
	/// <summary>
	/// The ship spins by its rotationSpeed in degrees each call, the way Rotater turns, so its pushes
	/// go off the line.
	/// </summary>
	public override void Execute(ShipController ship, Direction direction){
		if (direction == Direction.Clockwise){
			ship.transform.Rotate(Vector3.forward * ship.rotationSpeed);
		} else if (direction == Direction.CounterClockwise){
			ship.transform.Rotate(-Vector3.forward * ship.rotationSpeed);
		}
	}
}

public class FireWeaponCommand : IElementalCommand {
	private int _weaponType;
	/// <summary>
	/// If never set, this is the all-false struct, which equals Element.Null.
	/// </summary>
	private Element _elementalType;
	
	public override void Execute(ShipController ship, Direction direction){
		ship.FireWeapon(_weaponType, _elementalType);
	}
	
	public FireWeaponCommand WeaponType(int type){
		_weaponType = type;
		return this;
	}
	
	public FireWeaponCommand ElementalType(Element type){
		_elementalType = type;
		return this;
	}
}

public class HealCommand : IElementalCommand {
	public override void Execute(ShipController ship, Direction direction){
		// Passes a negative amount to DamageAll; one call undoes twice what one HurtCommand call
		// deals (0.02).
		PlayerHealth.Instance.DamageAll(-0.04f);
	}
}

public class HurtCommand : IElementalCommand {
	public override void Execute(ShipController ship, Direction direction){
		PlayerHealth.Instance.DamageAll(0.02f);
	}
}

public class AttractRepulseCommand : IElementalCommand {
	/// <summary>
	/// Clockwise pulls every enemy 1 unit toward the ship and counter-clockwise pushes it 1 unit away.
	/// </summary>
	public override void Execute(ShipController ship, Direction direction){
		float step = 1.0f;
		if (direction == Direction.CounterClockwise){
			// A negative step turns the pull into a push of the same length.
			step = -step;
		} else if (direction != Direction.Clockwise){
			return;
		}
		foreach (BaseEnemy enemy in Object.FindObjectsOfType(typeof(BaseEnemy))){
			Vector3 toShip = ship.transform.position - enemy.transform.position;
			// Dividing toShip by its magnitude gives a unit vector, so each enemy moves exactly
			// step units; an enemy 5 units away ends 4 away when pulled.
			enemy.transform.position = enemy.transform.position + toShip * (step / toShip.magnitude);
		}
	}
}

public class ShieldCommand : IElementalCommand {
	public override void Execute(ShipController ship, Direction direction){
	}
}
