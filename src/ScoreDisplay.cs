using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the score on the Text of the object tagged Scoreboard.
/// </summary>
public class ScoreDisplay : MonoBehaviour
{
    void Start()
    {
        ShowScore();
    }

    internal void ShowScore()
    {
        GetComponent<Text>().text = DelegateContainer.getScore().ToString();
    }

    internal void ScoreAdd(int _iScore)
    {
        DelegateContainer.setScore(DelegateContainer.getScore() + _iScore);
        ShowScore();
    }

    /// <summary>
    /// The caller has already lowered the balance, so this only shows it.
    /// </summary>
    internal void ScoreReduce(int _iScore)
    {
        ShowScore();
    }
}
