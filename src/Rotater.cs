/*
 * Spins the object about its local z axis every frame, with direction choosing the sign.
 */
using UnityEngine;

public class Rotater : MonoBehaviour {
    public Direction direction;
    public float speed = 5.0f;

    protected void Update() {
        int directionPolarity;

        switch (direction) {
            case Direction.Clockwise:
                directionPolarity = 1;
                break;
            case Direction.CounterClockwise:
                directionPolarity = -1;
                break;
            default:
                // Any other direction value gives zero, so the object stays still.
                directionPolarity = 0;
                break;
        }

        // Speed is degrees per frame, so the turn rate follows the frame rate.
        transform.Rotate(Vector3.forward * speed * directionPolarity);
    }
}
