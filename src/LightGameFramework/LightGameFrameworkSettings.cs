using UnityUtility;

/// <summary>
/// Framework settings asset, loaded from Resources by its class name.
/// </summary>
public class LightGameFrameworkSettings : SingletonScriptableObject<LightGameFrameworkSettings>
{
    public string twitterAPIKey;
    public string twitterAPISecret;
}
