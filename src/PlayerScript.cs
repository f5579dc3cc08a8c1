using UnityEngine;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Moves the dog: each tap flips its facing and jumps, and an Obstacle hit runs the death sequence.
/// </summary>
public class PlayerScript : MonoBehaviour
{
    [SerializeField]
    private bool GodMode;//for devmode: unbreak
    [SerializeField]
    private bool status_die; //die decision
    [SerializeField]
    private Rigidbody2D bodyOfThis; //get player object Rigidbody
    public bool readyPlayer; //ready of the game
    [SerializeField]
    private float jumpPower; //for moving
    [SerializeField]
    private float xSpeed; //the speed in x axis
    [SerializeField]
    private float heightFactor; //exchange height data to score data

    public bool pause;

    int forStart; //If then distinguishment
    float score; //realtime score

    [SerializeField]
    private Player_Score thisScore; //player high score
    [SerializeField]
    private GameObject scoreOnPlay;// score textbox in the game

    [SerializeField]
    private AudioClip[] jumpSound; //sound
    [SerializeField]
    private AudioClip dieSound; //sound
    [SerializeField]
    private AudioClip startBarkSound; //sound
    [SerializeField]
    private AudioClip extraSound; //sound

    void Start()
    {
        //devmood
        if (startBarkSound != null)
        {
            // GodMode only takes effect when startBarkSound is set. It removes the collider so
            // nothing can hit the dog.
            if (GodMode)
            {
                Destroy(GetComponent<Collider2D>());
                
            }
        }

        readyPlayer = false; //when start-dog do not move, in the starting
        // With zero gravity the dog hangs still until it is ready. In scene 2 it starts ready,
        // with gravity 3.
        bodyOfThis.gravityScale = 0f; //Player gravity

        status_die = false; //when start, status: not dead

        //in the play scene
        if (ControlTowerScript.controlTowerScript.sceneNumber == 2)
        {
            readyPlayer = true;
            GetComponent<Rigidbody2D>().gravityScale = 3f; 
        }

        // AdManager.Instance must already exist when this Start runs.
        AdManager.Instance.ShowBanner(); //show banner
    }

    private void Update()
    {
        //Mouse click event
        if (Input.GetMouseButtonDown(0) && readyPlayer && !pause)
        {
            if (!status_die)
            {
                // Negating scale x flips the sprite. Vertical speed is zeroed before the jump
                // force, so every jump starts from rest on y whatever the fall speed.
                transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
                bodyOfThis.velocity = new Vector3(bodyOfThis.velocity.x * -1, 0, 0);
                bodyOfThis.AddForce(new Vector3(0, jumpPower, 0));  //moving jump
                // The first tap barks at full volume. Later taps play the jump sound at 0.25
                // volume.
                if (forStart != 0)
                    AudioSource.PlayClipAtPoint(jumpSound[0], transform.position, 0.25f); //jump sound
                else
                    AudioSource.PlayClipAtPoint(startBarkSound, transform.position, 1f); //start wa
                forStart++;
            }


            // Horizontal speed is reset to xSpeed in the direction opposite to the sign of scale
            // x. Negative scale moves toward +x.
            if (Mathf.Abs(bodyOfThis.velocity.x) != xSpeed)
            {
                if (transform.localScale.x < 0)
                {
                    bodyOfThis.velocity = new Vector3(xSpeed, 0, 0);
                }
                else if (transform.localScale.x > 0)
                {
                    bodyOfThis.velocity = new Vector3(-xSpeed, 0, 0);
                }
            }
        }
    }

    void OnCollisionEnter2D(Collision2D col) { 
        //enemy & obstacle & wall collider==> let death Event
        if (col.gameObject.CompareTag("Enemy"))
        {
            Debug.Log("collide");
        }
        // Only Obstacle starts the death sequence, once: DeadDog turns this script off. Enemy only logs.
        if (col.gameObject.CompareTag("Obstacle") && enabled)
        {
            status_die = true;
            if (status_die)
            {
                StartCoroutine(DeadDog());
            }
        }

    }

    public void startBark()
    {
        
    }

    /// <summary>
    /// heightScore must be set before compareBest, which reads it. Setting enabled false stops
    /// Update, so later taps do nothing.
    /// </summary>
    IEnumerator DeadDog()
    {
        //After dead

        //play sound
        AudioSource.PlayClipAtPoint(dieSound, transform.position, 0.25f);

        //when status dead, preset
        status_die = false;
        ControlTowerScript.controlTowerScript.heightScore = thisScore.heightRecord;

        //compare to best score
        ControlTowerScript.controlTowerScript.compareBest();
        //dead anim
        gameObject.GetComponent<Animator>().SetTrigger("die");


        //Dead move
        bodyOfThis.freezeRotation = false;
        enabled = false;
        bodyOfThis.mass = 20;
        //score object destroy
        yield return new WaitForSeconds(0.5f);
        // Destroy takes effect at the end of the frame, so childCount stays fixed during this
        // loop.
        for (int i = 0; i < transform.childCount; i++)
            Destroy(transform.GetChild(i).gameObject);
        PopUpManager.instance.OpenScorePanel();
        //end of the game

        scoreOnPlay.SetActive(false);

        // If this object is destroyed during the wait, the coroutine stops and the report and save
        // below never run.
        yield return new WaitForSeconds(3f);


        // The cast drops the decimals, e.g. 32.17 reports as 32.
        ControlTowerScript.controlTowerScript.reportScore((int)(thisScore.heightRecord));
        ControlTowerScript.controlTowerScript.Save();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("ColForNext"))
        {
            Debug.Log("NewMap");
        }
    }
}
