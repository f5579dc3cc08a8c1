/*
 * Each frame, works out the 2D direction toward the parent and the camera's world-space corners.
 */
using UnityEngine;

public class RotationScript : MonoBehaviour
{

    [SerializeField]
	private float rotationSpeed = 10f;

	void Start()
	{

	}

	void Update()
	{
        // Needs a parent transform.
        Vector2 direction_to = (transform.parent.position - transform.position).normalized;
        
        
        
        // Turns the direction 90 degrees clockwise, so (0, 1) becomes (1, 0).
        Vector2 perpendicular_direction_to = new Vector2(direction_to.y, -direction_to.x);
        Vector3 bottomLeft_ofCamera = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, 0));
        Vector3 topRight_ofCamera = Camera.main.ViewportToWorldPoint(new Vector3(1, 1, 0));
    }
}
