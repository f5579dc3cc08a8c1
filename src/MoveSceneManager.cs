/*
 * In Start, checks whether its GameObject has one of three manager names.
 */
using UnityEngine;


public class MoveSceneManager : MonoBehaviour {
   
    void Start()
    {
        if (name == "GameSceneManager")
        {
            
        }
        if (name == "BowlManager")
        {
        }
        if (name == "MenuManager")
        {

        }
    }

      
   

    
    void Update()
	{
		

    }

}
