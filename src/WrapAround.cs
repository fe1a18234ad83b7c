using UnityEngine;

/// <summary>
///  Wrap around: A simple behavior that allows an object to travel the screen and wrap around
/// </summary>
public class WrapAround : MonoBehaviour 
{
	GameBounds bounds;

	public WrapAround()
	{
	}

	protected void Start()
	{
		// A GameBounds instance must exist by Start, because Update reads its edges every frame.
		bounds = Singleton<GameBounds>.Instance;
	}

	// Update is called once per frame
	protected void Update () 
	{
		// All checks use the position from the start of the frame, and each wrap rewrites only its
		// own axis, so horizontal and vertical wraps can both apply in one frame.
		Vector3 tempPosition = transform.position;
		
		if(tempPosition.x < bounds.leftEdge) 
		{
			transform.position = new Vector3(bounds.rightEdge, transform.position.y, transform.position.z);
		}
        
		if(tempPosition.x > bounds.rightEdge) 
		{
			transform.position = new Vector3(bounds.leftEdge, transform.position.y, transform.position.z);
		}
		
		// Up and down;
		if(tempPosition.y > bounds.topEdge) 
		{
			transform.position = new Vector3(transform.position.x, bounds.bottomEdge, transform.position.z);
		}
		
		if(tempPosition.y < bounds.bottomEdge) 
		{
			transform.position = new Vector3(transform.position.x, bounds.topEdge, transform.position.z);
		}
	}
}
