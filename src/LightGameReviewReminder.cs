/*
 * Counts qualifying plays in PlayerPrefs each time this component is enabled, and after waitTime
 * seconds shows the rating popup once the count reaches the delay set by the user's last answer.
 * When a ResultViewController is in the scene, scores below minScore are not counted. Closing the
 * popup stores the answer and resets the counter, so both values persist between sessions.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Show rating alert on game end. (result view)
/// </summary>
public class LightGameReviewReminder : MonoBehaviour
{
    [SerializeField]
    float minScore = 0;

    [SerializeField]
    float waitTime = 1;

    [SerializeField]
    int initialDelay = 2;

    [SerializeField]
    int remindDelay = 5;

    [SerializeField]
    int neverAgainDelay = 50;

    /// <summary>
    /// PlayerPrefs key for the number of qualifying plays since the popup was last answered.
    /// </summary>
    private const string TIMES_SINCE_CHECK_KEY = "ReviewReminder_TimesSinceReviewReminder";

    private static int TimesSinceLastCheck
    {
        get { return PlayerPrefs.GetInt(TIMES_SINCE_CHECK_KEY, 0); }
        set { PlayerPrefs.SetInt(TIMES_SINCE_CHECK_KEY, value); }
    }

    private const string LAST_RESULT_KEY = "ReviewReminder_PreviousResult";

    private enum RateRemindStates
    {
        NotShown,
        Rate,
        Later,
        Never,
    }

    /// <summary>
    /// A stored string that fails to parse falls back to NotShown, the same as a fresh install.
    /// </summary>
    private static RateRemindStates CurrentState
    {
        get
        {
            try
            {
                return (RateRemindStates)Enum.Parse(typeof(RateRemindStates), PlayerPrefs.GetString(LAST_RESULT_KEY, RateRemindStates.NotShown.ToString()));
            }
            catch
            {
                return RateRemindStates.NotShown;
            }
        }
        set { PlayerPrefs.SetString(LAST_RESULT_KEY, value.ToString()); }
    }

    void OnEnable()
    {
        // Stops any earlier run so that re-enabling restarts the count-and-wait sequence only
        // once.
        StopAllCoroutines();
        StartCoroutine(CR_Show());
    }

    IEnumerator CR_Show()
    {
        ResultViewController resultViewController = FindObjectOfType(typeof(ResultViewController)) as ResultViewController;
        // With no ResultViewController in the scene, the score check is skipped and the play
        // always counts.
        if (resultViewController != null)
        {
            if (resultViewController.Score < minScore)
            {
                yield break;
            }
        }
        ++TimesSinceLastCheck;
        yield return new WaitForSeconds(waitTime);
        int nextDelay = GetNextDisplayDelay();
        // A delay of zero or less turns the popup off. With the defaults on a fresh install,
        // NotShown gives 2, so the popup appears on the second qualifying play; after "Later" it
        // needs 5 more, and after Rate or Never it needs 50.
        if (nextDelay > 0 && TimesSinceLastCheck >= nextDelay)
        {
            ShowRateUsPopup();
        }
        yield break;
    }

    private int GetNextDisplayDelay()
    {
        switch (CurrentState)
        {
            case RateRemindStates.NotShown:
                return initialDelay;

            case RateRemindStates.Rate:
            // Rate and Never share neverAgainDelay, so the popup still comes back after that many
            // plays.
            case RateRemindStates.Never:
                return neverAgainDelay;

            case RateRemindStates.Later:
                return remindDelay;

            default:
                throw new Exception("Bad result");
        }
    }

    private void ShowRateUsPopup()
    {
        ReviewRequestWindow.Show(OnPopupClose);
    }

    private void OnPopupClose(ReviewRequestWindow.UserResponse response)
    {
        CurrentState = ConvertResponse(response);
        // Resetting the counter makes the next delay count from this answer.
        TimesSinceLastCheck = 0;
    }

    private RateRemindStates ConvertResponse(ReviewRequestWindow.UserResponse response)
    {
        switch (response)
        {
            case ReviewRequestWindow.UserResponse.Rated:
                return RateRemindStates.Rate;

            case ReviewRequestWindow.UserResponse.Remind:
                return RateRemindStates.Later;

            case ReviewRequestWindow.UserResponse.Never:
                return RateRemindStates.Never;

            default:
                throw new InvalidOperationException("Invalid response received. This should never happen.");
        }
    }

}
