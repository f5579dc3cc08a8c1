using UnityEngine;

/// <summary>
/// Taps are handled in PlayerScript.Update. This class only holds a reference to it.
/// </summary>
public class Player_TouchForMove : MonoBehaviour
{
    [SerializeField]
    private PlayerScript player; //for knowing player script  in this scene

    void Start()
    {
        
    }

    void OnMouseDown()
    {
    }
}
