using UnityEngine;

/// <summary>
/// Spins the object every frame, in the direction set by which side of the screen it sits on.
/// </summary>
public class RotateNL : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Objects right of centre turn clockwise and the others anticlockwise, at one degree per
        // frame, so speed depends on frame rate.
        if (transform.position.x > 0)
        {
            transform.Rotate(0, 0, -1);
        }
        else
        {
            transform.Rotate(0, 0, 1);
        }
	}
}
