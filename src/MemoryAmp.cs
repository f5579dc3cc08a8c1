/*
 * Removes its own GameObject one second after Start, counted in scaled game time.
 */
using UnityEngine;
using System.Collections;

public class MemoryAmp : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        StartCoroutine(DeleteObject());
    }

    IEnumerator DeleteObject()
    {
        yield return new WaitForSeconds(1f);
        Destroy(gameObject);
    }
}
