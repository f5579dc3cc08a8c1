/*
 * Fills the end-of-round texts from the tower, choosing the layout by itisBest.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player_BestScore : MonoBehaviour
{
    [SerializeField]
    private Text BestScoreText;
    [SerializeField]
    private Text ScoreNumber;
    [SerializeField]
    private Text BestScoreNumber;

    void Start()
    {
        if (!ControlTowerScript.controlTowerScript.itisBest)
        {
            // The int cast truncates toward zero, so 7.899 becomes 789 and then 7.89.
            double NowScore = ((int)(100 * ControlTowerScript.controlTowerScript.heightScore)) * (0.01);
            ScoreNumber.text = NowScore.ToString();
            double TempBestScore = ((int)(100 * ControlTowerScript.controlTowerScript.heightScore_best)) * (0.01);
            // A best of 1 or less shows no best line.
            if (TempBestScore > 1)
                BestScoreNumber.text = "Best : " + TempBestScore.ToString();
            else
                BestScoreNumber.text = string.Empty;

            BestScoreText.text = "Record";
            Debug.Log(ControlTowerScript.controlTowerScript.heightScore_best);
        }
        else
        {
            // On a new best, compareBest has already copied heightScore into heightScore_best, so
            // this shows the round's score.
            double TempScore = ((int)(100 * ControlTowerScript.controlTowerScript.heightScore_best)) * (0.01);
            ScoreNumber.text = TempScore.ToString();
            BestScoreNumber.text = string.Empty;

            BestScoreText.text = "Best !!!";
        }
    }
	
}
