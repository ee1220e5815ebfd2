/// <summary>
/// Posts to Facebook through SocialServices.
/// </summary>
public class FacebookButton : SNSButton
{
    protected override ISocialService Service
    {
        get { return SocialServices.SharedInstance.Facebook; }
    }
}
