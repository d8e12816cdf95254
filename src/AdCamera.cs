using UnityEngine;

public class AdCamera : MonoBehaviour {


    public SimpleTouchPad touchPad;
    public GameObject target;
    private float currentTranslation;
    public float rotationSpeed = 10f;
    public float speed  = 10f;
    private Vector3 point;

    // Use this for initialization
    void Start () {
        point = target.transform.position;
        transform.LookAt(point);
     }
	
	 void FixedUpdate () {
        var direction = touchPad.GetDirection();
        float rotation = direction.y * speed;
        // Rotation happens only when the scaled input changes, so a steady input, held or zero,
        // leaves the camera still.
        if(currentTranslation != rotation)
        {
            currentTranslation = rotation;
            // Fixed 5-degree step around world Y; only the sign of direction.y matters, and a
            // released pad (zero) turns nothing.
            transform.RotateAround(point, new Vector3(0.0f, 1.0f, 0.0f), 5.0f * System.Math.Sign(direction.y));
        }
    }
}
