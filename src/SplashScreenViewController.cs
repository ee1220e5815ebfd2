/*
 * Closes the splash view by calling CloseView after delay seconds (5 by default) have passed since
 * Start.
 */
using UnityEngine;
using System.Collections;

public class SplashScreenViewController : LightGameViewControllerBase
{
    [SerializeField]
    private float delay = 5;

    private IEnumerator Start()
    {
        yield return new WaitForSeconds(delay);
        CloseView();
    }
}
