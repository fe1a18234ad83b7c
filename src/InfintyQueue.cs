using UnityEngine;

/// <summary>
/// Takes the spheres that are picked up at the spawner. A sphere dropped left of the queue's centre
/// turns clockwise, one dropped right of it counter-clockwise, and it can then be triggered.
/// </summary>
public class InfintyQueue : MonoBehaviour {
	
	public void SphereWasPickedUp(ElementalSphere sphere){
		sphere.WasDropped += SphereWasDropped;
	}
	
	private void SphereWasDropped(ElementalSphere sphere){
		sphere.WasDropped -= SphereWasDropped;
		bool isLeft = sphere.transform.position.x < this.Cached<Transform>().position.x;
		sphere.direction = isLeft ? Direction.Clockwise : Direction.CounterClockwise;
		sphere.IsTriggerable = true;
	}
	
}
