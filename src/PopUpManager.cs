/*
 * Popup holder reached through a static instance that the first Awake claims. Later copies leave
 * that slot alone. Holding Escape shows the exit button, and PlayerScript's death sequence opens
 * the score panel.
 */
using UnityEngine;


public class PopUpManager : MonoBehaviour
{
    public static PopUpManager instance;

    [SerializeField]
    private GameObject ExitBtn;
    [SerializeField]
    private GameObject[] Alarm_;
    [SerializeField]
    private GameObject ScorePanel; //end of game popup

    private void Awake()
    {
        if (instance == null)
            instance = this;
        else if (instance != this)
        {
        }
    }

    void Start()
    {
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
            ExitBtn.SetActive(true);

    }
   public void OpenScorePanel()
    {
        ScorePanel.SetActive(true);
    }

    public void OpenAlarm(int k)
    {
        // k must be a valid index into Alarm_, or this throws IndexOutOfRangeException.
        Alarm_[k].SetActive(true);
    }

}
