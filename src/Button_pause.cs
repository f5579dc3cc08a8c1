using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Toggles pause; playing is true while the game is paused. buttonImage needs at least two sprites:
/// index 0 while running, index 1 while paused. Each press needs an object tagged Player that has a
/// PlayerScript.
/// </summary>
public class Button_pause : MonoBehaviour {

    //Check if the game is paused
    [SerializeField]
    bool playing;
    //Home button object
    [SerializeField]
    private GameObject homeBtn;
    //Button image
    [SerializeField]
    Sprite[] buttonImage;


    //Pause game function
    public void Pause()
    {
        //If game is not paused
        if (playing == false)
        {
            //set to true
            playing = true;
            //Time scale 0
            Time.timeScale = 0;
            //Change button image
            GetComponent<Image>().sprite = buttonImage[1];
            //Home button on
            homeBtn.SetActive(true);

            //Set player pause
            GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerScript>().pause = true;

        }
        else if(playing)  //If game is paused
        {
            //set to false
            playing = false;
            //Time scale 1
            Time.timeScale = 1;
            //Change button image to pause button
            GetComponent<Image>().sprite = buttonImage[0];
            //Home button off
            homeBtn.SetActive(false);

            //Set player pause
            GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerScript>().pause = false;
        }
    }

}
