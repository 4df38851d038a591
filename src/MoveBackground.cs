using UnityEngine;

/// <summary>
/// Scrolls the looping background down while play runs and stops it whenever the game is paused or
/// a menu is open.
/// </summary>
public class MoveBackground : MonoBehaviour {

    private ControlPlayer controlPlayerScript;

    // Use this for initialization
    void Start() {
        controlPlayerScript = GameObject.FindGameObjectWithTag("GUI").GetComponent<ControlPlayer>();
    }

    // Update is called once per frame
    void Update() {
        // Move the background at the rate it should be.
        if (!controlPlayerScript.isGamePaused && !controlPlayerScript.onMenu && !controlPlayerScript.onLosingMenu) {
            rigidbody2D.velocity = new Vector2(0, -2);
            // Once the background has scrolled down to this offset it jumps back to the origin, so
            // the loop repeats seamlessly only if the sprite tiles at this height.
            if (transform.position.y <= -33.3887) {
                transform.position = new Vector2(0, 0);
            }
        } else {
            rigidbody2D.velocity = new Vector2(0, 0);
        }
    }
}
