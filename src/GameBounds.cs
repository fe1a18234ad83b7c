/*
 * Reads a collider's world bounds once on wake, then removes the collider. Each edge is the
 * current position plus or minus those extents, so x 0 with extent 5 gives edges at -5 and 5.
 */
using UnityEngine;

public class GameBounds : Singleton<GameBounds> {
	
	private Bounds bounds;
	
	public float leftEdge {
		get {
			return transform.position.x - bounds.extents.x;
		}
	}
	
	public float rightEdge {
		get {
			return transform.position.x + bounds.extents.x;
		}
	}
	
	public float topEdge {
		get {
			return transform.position.y + bounds.extents.y;
		}
	}
	
	public float bottomEdge {
		get {
			return transform.position.y - bounds.extents.y;
		}
	}
	
	public override void Awake () {
		base.Awake();
		var boxCollider = gameObject.GetComponent<Collider>();
		bounds = boxCollider.bounds;
		Destroy(boxCollider);
	}
	
}
