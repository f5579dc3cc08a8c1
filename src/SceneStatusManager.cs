using UnityEngine;


/// <summary>
/// These flags are neither read nor set inside this class.
/// </summary>
public class SceneStatusManager : MonoBehaviour
{
    public bool nowPlaying;
    public bool enemyStop; //if player dead, enemy will be slowed
    public bool playerStop;
    public bool gameOver; //set Start scene

    // Use this for initialization
    void Start()
    {

    }

    public void StartGame()
    {
        
    }
}
