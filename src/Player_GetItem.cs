/*
 * Shows the tower's coin and meat counts at Start. Callers must call updateCoin or updateMeat
 * after a count changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player_GetItem : MonoBehaviour
{
    [SerializeField]
    private Text textCoin;
    [SerializeField]
    private Text textMeat;


    void Start()
    {
        textCoin.text = " " + ControlTowerScript.controlTowerScript.coins;
        textMeat.text = " " + ControlTowerScript.controlTowerScript.meat;
    }

    public void updateCoin()
    {
        textCoin.text = " " + ControlTowerScript.controlTowerScript.coins;
    }

    public void updateMeat()
    {
        textMeat.text = " " + ControlTowerScript.controlTowerScript.meat;
    }


}
