using UnityEngine;
using RonnieJ;

public class ObjectBasicMove : MonoBehaviour
{
    /// <summary>
    /// Objects are reused through the pool, so OnEnable runs again on every reuse.
    /// </summary>
    [SerializeField] public RonnieJ.ObjectPool.PooledObject pooling_class; //for on-off enemy
    GameObject mainCam; //main camera

    [SerializeField]
    private bool GodMode; //devMode
    [SerializeField]
    private Collider2D thisCol; //Collider
    [SerializeField]
    private Rigidbody2D bodyOfThis; //object body
    [SerializeField]
    private Vector3 thisMoveVel; //velocity of moving


    /// <summary>
    /// On each reuse the collider is turned back on and the set velocity is applied again.
    /// </summary>
    private void OnEnable()
    {
        thisCol.enabled = true; //colliserEnable
        moveToFunc(); //call moveToFunc
    }

    private void Start()
    {
        mainCam = Camera.main.gameObject; //main camera
    }

    private void Update()
    {
        AboutColEnable();
    }

    /// <summary>
    /// The collider stays enabled only while the object is inside the viewport, 0..1 on both x and
    /// y, with the edges counted as inside. Runs every frame.
    /// </summary>
    public void AboutColEnable()
    {
        //check position
        var viewPos = mainCam.GetComponent<Camera>().WorldToViewportPoint(transform.position);
        //call Moving func
        moveToFunc();

        if (thisCol != null)
        {
            if (viewPos.x < 0 || viewPos.x > 1 || viewPos.y < 0 || viewPos.y > 1)//position check
            {
                thisCol.enabled = false; //deactive collider
            }
            else
            {
                thisCol.enabled = true;
            }
        }
        else
        {
            if (viewPos.x < 0 || viewPos.x > 1 || viewPos.y < 0 || viewPos.y > 1)//position check
            {
                thisCol.enabled = false; //deactive Colider
            }
            else
            {
                thisCol.enabled = true; //Active Collider
            }
        }
    }

    /// <summary>
    /// Sets velocity directly, replacing whatever physics had given the body.
    /// </summary>
    void moveToFunc()
    {
        bodyOfThis.velocity = thisMoveVel;
    }
}
