using UnityEngine;

/// <summary>
/// Waypoint: Waypoint movement across the x-axis
/// </summary>
public class Waypoint : MonoBehaviour 
{
	public bool goingLeft = false;
	public int speed = 1;
	public bool goingRight = true;
	// Update is called once per frame
	private void Update () 
	{
		//boundaries are set as 4 by hardcoded number
		if((transform.position.x < -4) || (transform.position.x > 4))
		{
			// Past either edge the object heads back inside, however far out it is.
			goingLeft = transform.position.x > 4;
			goingRight = !goingLeft;
		}
		
		//if going left than go left 
		if(goingLeft)
		{
			transform.Translate(-speed * Time.deltaTime, 0, 0);
		}
		//else if going right move right
		else if(goingRight)
		{
			transform.Translate(speed * Time.deltaTime, 0, 0);
		}
	}
}
