/*
 * Drags its object with the mouse or primary touch, keeping it at z 0. It keeps the offset from
 * where the press began, so the object does not jump to the pointer.
 */
using UnityEngine;

public class TouchControl : MonoBehaviour
{
    /// <summary>
    /// Grab offset, set on press and reused each frame while the button is held.
    /// </summary>
    Vector3 distance;
	void Start()
	{
		
	}

	void Update()
	{
        Vector3 bottomLeft_ofCamera = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, 0));
        Vector3 topRight_ofCamera = Camera.main.ViewportToWorldPoint(new Vector3(1, 1, 0));
       
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 temporary = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            temporary = new Vector3(temporary.x, temporary.y, 0);
            distance = temporary - transform.position;
            Debug.Log(123123);
        }
        if (Input.GetMouseButton(0))
        {
            Vector3 temporary = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            transform.position = new Vector3(temporary.x, temporary.y, 0) - distance;
        }
    }

}
