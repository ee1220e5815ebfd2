/*
 * Result screen that stores the final score for other components and shows it in a label.
 */
using UnityEngine;

public class ResultViewController : LightGameViewControllerBase
{
    [SerializeField]
    private UILabel scoreLabel;
    [HideInInspector, SerializeField]
    private float score;
    
    public float Score
    {
        get { return score; }
        private set { score = value; }
    }

    /// <summary>
    /// Stores the score as a float but formats the label from the double; for example, format
    /// "{0:F1}" with 12.34 shows "12.3".
    /// </summary>
    public void SetScore(double score, string format)
    {
        this.score = (float)score;
        scoreLabel.text = string.Format(format, score);
    }
}
