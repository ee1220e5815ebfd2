/*
 * Initializes Unity Ads in Awake with the game id from currentSettings. It throws if ads are
 * unsupported or the settings are missing or have an empty game id. In Start it logs an error if a
 * GameObject named "UnityAds" exists in the scene.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Unity ads network.
/// </summary>
public class UnityAdsNetwork : MonoBehaviour
{
    [Serializable]
    public class Settings
    {
        /// <summary>
        /// The game identifier.
        /// </summary>
        public string gameId;

        public bool isValid
        {
            get
            {
                // A null or empty gameId makes the settings invalid.
                return !string.IsNullOrEmpty(gameId);
            }
        }
    }

    public Settings iosSettings;
    public Settings androidSettings;

    [Header("Common")]
    public bool isDebug;
    
    public Settings currentSettings
    {
        get
        {
            // Returns androidSettings on every platform.
            return androidSettings;
        }
    }

    void Awake()
    {
        // The checks run in order (support, then presence, then game id), so the exception message
        // names the first problem found.
        if (!Advertisement.isSupported)
        {
            throw new Exception("Not Supported: " + Application.platform);
        }

        if (currentSettings == null)
        {
            throw new Exception("Empty Settings: " + Application.platform);
        }

        if (!currentSettings.isValid)
        {
            throw new Exception("Invalid Settings: " + Application.platform);
        }

        // Pre-fetching
        Advertisement.allowPrecache = true;

        // Passes isDebug as the test-mode flag.
        Advertisement.Initialize(currentSettings.gameId, isDebug);
    }

    void Start()
    {
        EnsureNotExistsGameObjectNamedUnityAds();
    }

    /// <summary>
    /// Sometime you should get intentionally error to notify
    /// "You should delete this".
    /// </summary>
    void EnsureNotExistsGameObjectNamedUnityAds()
    {
        // GameObject.Find only sees active objects, so an inactive "UnityAds" object is not
        // reported.
        var gameObjectNamedUnityAds = GameObject.Find("UnityAds"); // It's hardcord naming.
        if (gameObjectNamedUnityAds)
        {
            Debug.LogError("Should be deleted the 'UnityAds' GameObject!", gameObjectNamedUnityAds);
        }
    }
}
