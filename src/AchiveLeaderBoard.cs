/*
 * Declares an empty MonoBehaviour component with no fields and no behavior.
 */
using UnityEngine;

public class AchiveLeaderBoard : MonoBehaviour {

}
