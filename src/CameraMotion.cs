/*
 * Pans the camera with a one-finger touch drag or a left mouse drag, and keeps x within -105 to
 * 150 and z within -90 to 180.
 */
using UnityEngine;

public class CameraMotion : MonoBehaviour {

    public float speed = 1f;
    public float MouseSpeed = 1f;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // The clamp runs before this frame's movement, so a drag can leave the camera outside the
        // box until the next Update pulls it back.
        if (!(transform.position.x < 150f && transform.position.x > -105f && transform.position.z < 180f && transform.position.z > -90f))
        {
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, -105f, 150f), transform.position.y, Mathf.Clamp(transform.position.z, -90f, 180f));
        }
        
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                Vector2 touchDeltaPosition = Input.GetTouch(0).deltaPosition * 5;
                // Vertical drag is applied to both local y and z, so dragging up or down also
                // moves the camera forward or back.
                transform.Translate(-touchDeltaPosition.x * speed, -touchDeltaPosition.y * speed, -touchDeltaPosition.y * speed);
            }
        }
        else
        {
            if (Input.GetMouseButton(0))
            {
                transform.Translate(new Vector3(-Input.GetAxis("Mouse X") * MouseSpeed, -Input.GetAxis("Mouse Y") * MouseSpeed   , -Input.GetAxis("Mouse Y") * MouseSpeed ));
            }
        }

    }

    
}
