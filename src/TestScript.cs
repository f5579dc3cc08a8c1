/*
 * Moves its object along z at speed units per second, whatever the frame rate.
 */
using UnityEngine;

public class TestScript : MonoBehaviour
{
    [SerializeField]
    private float speed = 10f;
	void Start()
	{
		
	}

	void Update()
	{
        gameObject.transform.position += new Vector3(0, 0, Time.deltaTime)*speed;
    }
}
