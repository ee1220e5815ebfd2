/// <summary>
/// Posts to Twitter through SocialServices.
/// </summary>
public class TwitterButton : SNSButton
{
    protected override ISocialService Service
    {
        get { return SocialServices.SharedInstance.Twitter; }
    }
}
