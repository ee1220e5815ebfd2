/// <summary>
/// Posts to Line through SocialServices.
/// </summary>
public class LineButton : SNSButton
{
    protected override ISocialService Service
    {
        get { return SocialServices.SharedInstance.Line; }
    }
}
