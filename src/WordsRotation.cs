/*
 * Rocks its object back and forth about z. Update turns it at rotateRate degrees per second in the
 * direction given by turning. A coroutine flips turning every turnTime seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WordsRotation : MonoBehaviour
{
    //Object rotation
    [SerializeField]
    private bool turning;
    [SerializeField]
    private float rotateRate = 100f;
    [SerializeField]
    private float turnTime = 0.7f;

    void Start()
    {
        StartCoroutine("Rotate");
    }

    void Update()
    {
        if (turning)
        {
            // With the defaults, 100 degrees per second for 0.7 seconds gives 70 degrees per
            // swing.
            transform.Rotate(new Vector3(0, 0, 1), rotateRate*Time.deltaTime);
        }
        else if (!turning)
        {
            transform.Rotate(new Vector3(0, 0, -1), rotateRate*Time.deltaTime);
        }
    }

    IEnumerator Rotate()
    {
        yield return new WaitForSeconds(turnTime);
        if (!turning)
        {
            turning = true;
        }
        else if (turning)
        {
            turning = false;
        }
        // Each run starts the next one before it ends, so one chain keeps going for the object's
        // lifetime.
        StartCoroutine("Rotate");
    }
}
