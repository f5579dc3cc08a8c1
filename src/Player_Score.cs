using UnityEngine;
using UnityEngine.UI;

public class Player_Score : MonoBehaviour
{
    [SerializeField]
    private Text textHeight; //Text UI
    [SerializeField]
    public float heightRecord; //get Highest height
    [SerializeField]
    private float heightFactor; //exchange height data -> score data

    void Start()
    {
        // temp object to find
        if (textHeight == null)
        {
            // The fallback needs an object tagged TextCanvas with a child named Text_Height.
            textHeight = GameObject.FindGameObjectWithTag("TextCanvas").transform.Find("Text_Height").GetComponent<Text>();
        }
        textHeight.text = "Height : " + ((int)(gameObject.transform.position.y*heightFactor*100)*(0.01f)); //get Height


    }

    private void Update()
    {
        // Height is y times heightFactor, truncated to 0.01. For example, y 3.217 with factor 10
        // gives 32.17. The record only rises, so falling does not lower it.
        if (heightRecord < (int)((gameObject.transform.position.y * heightFactor) * 100) * (0.01f))
            //Record Highest location
        {
            heightRecord = (int)((gameObject.transform.position.y * heightFactor) * 100) * (0.01f);
        }
            textHeight.text = "Height\n" + heightRecord; //Real-time update of height record

    }

}
