/*
 * Runs one ad view per request. Create makes a new GameObject carrying this component, and Start
 * then waits for Advertisement readiness, polling up to 50 times 0.1 seconds apart (about 5
 * seconds). It then shows the ad with the game paused. The result sets a flag in CloseEventArgs,
 * and Close raises onClose and destroys the GameObject. Subscribers attach to onClose right after
 * Create, before Start runs.
 */
using UnityEngine;
using System;
using UnityEngine.Advertisements;
using System.Collections;

/// <summary>
/// Unity ads request.
/// </summary>
public class UnityAdsRequest : MonoBehaviour
{
    /// <summary>
    /// Close event handler.
    /// </summary>
    public event EventHandler<CloseEventArgs> onClose =
      (sender, args) => { };
    /// <summary>
    /// The zone identifier.
    /// </summary>
    public string zoneId;
    /// <summary>
    /// Created in Start, then filled by AdFinished, AdSkipped or Error before Close sends it.
    /// </summary>
    private CloseEventArgs _closeEventArgs;

    /// <summary>
    /// Create the specified zoneId.
    /// </summary>
    /// <param name="zoneId">Zone identifier.</param>
    public static UnityAdsRequest Create(string zoneId = null)
    {
        // Each request gets its own GameObject, which Close destroys.
        var go = new GameObject("UnityAds Request");
        var result = go.AddComponent<UnityAdsRequest>();
        result.zoneId = zoneId;
        return result;
    }

    private IEnumerator Start()
    {
        _closeEventArgs = new CloseEventArgs();

        // whether to ready this ads.
        int retryCount = 50;
        // retryCount starts at 50, so after 50 waits of 0.1 seconds with no ready ad, the request
        // closes with an error.
        while (!Advertisement.isReady())
        {
            if (retryCount == 0)
            {
                Error();
                yield break;
            }
            yield return new WaitForSeconds(0.1f);
            retryCount--;
        }

        var options = new ShowOptions
        {
            pause = true,
            resultCallback = result =>
            {
                // Finished sets isCompleted, Skipped sets isSkipped, and any other result is
                // reported as an error.
                if (result == ShowResult.Finished)
                {
                    AdFinished();
                }
                else if (result == ShowResult.Skipped)
                {
                    AdSkipped();
                }
                else
                {
                    Error();
                }
            }
        };

        Advertisement.Show(zoneId, options);
    }

    private void AdSkipped()
    {
        _closeEventArgs.isSkipped = true;
        Close();
    }

    private void AdFinished()
    {
        _closeEventArgs.isCompleted = true;
        Close();
    }

    private void Error()
    {
        _closeEventArgs.error = "Ad Error";
        Close();
    }

    private void Close()
    {
        // onClose starts as an empty lambda, so raising it without subscribers does not throw.
        onClose(this, _closeEventArgs);
        // The GameObject is destroyed after the event, so handlers run while the request still
        // exists.
        Destroy(gameObject);
    }

    /// <summary>
    /// Close event arguments.
    /// </summary>
    public class CloseEventArgs : EventArgs
    {
        /// <summary>
        /// At most one of these is set per request, by the result handler that ran.
        /// </summary>
        public bool isCompleted;
        public bool isSkipped;
        public string error;
    }
}
