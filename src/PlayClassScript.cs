/*
 * Reads the tower's heightScore when enabled, truncated to two decimals, and ClassSwitch sorts it
 * into ranges from below 200 up to 10000.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using UnityEngine;

public class PlayClassScript : MonoBehaviour
{
    // current class by Score
    double Score;

     void OnEnable()
    {
        // Example: 123.456 becomes 12345 after the cast, then about 123.45.
        Score = ((int)(100 * ControlTowerScript.controlTowerScript.heightScore)*(0.01));
    }

    void ClassSwitch()
    {
        if (Score < 200)
        {

        }
        if (Score >= 200 && Score < 500)
        {
            
        }
        if (Score >= 500 && Score <1000)
        {
            
        }
        if (Score >= 1000 && Score < 2000)
        {
            
        }
        if (Score >= 2000 && Score < 5000)
        {
           
        }
        // Scores of 10000 or more match none of these ranges.
        if (Score >= 5000 && Score < 10000)
        {
           
        }
        
    }
}
