/*
 * Ends the round when the player stays in contact with a hurdle-tagged trigger whose z lies
 * strictly between the two bounds. The hurdle is then destroyed and the Main scene loads.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    [SerializeField]
    private float colMinZ_Value;
    [SerializeField]
    private float colMaxZ_Value;

    void Start()
    {
        
    }
    void Update()
    {
    }



    void OnTriggerEnter2D(Collider2D col)
    {
	}

	void OnTriggerStay2D(Collider2D col)
	{
        if (col.CompareTag("hurdle"))
        {
            // The bounds are exclusive: with max 5, a hurdle at z 5 does nothing.
            if (col.transform.position.z < colMaxZ_Value)
            {
                if (col.transform.position.z > colMinZ_Value)
                {
                    Debug.Log("GameOver");
                    Destroy(col.gameObject);
                    Application.LoadLevel("Main");
                }
            }


        }
    }
}
