using UnityEngine;

/// <summary>
/// Social services.
/// </summary>
public class SocialServices : UnityUtility.SingletonMonoBehaviour<SocialServices> 
{
	/// <summary>
	/// Gets the facebook.
	/// </summary>
	/// <value>The facebook.</value>
	public ISocialServiceWithImageSupport Facebook
	{ 
		get { return facebook; }
	}

	/// <summary>
	/// Gets the twitter.
	/// </summary>
	/// <value>The twitter.</value>
	public ISocialServiceWithImageSupport Twitter
	{
		get { return twitter; }
	}

	/// <summary>
	/// Gets the line.
	/// </summary>
	/// <value>The line.</value>
	public ISocialService Line
	{
		get { return line;}
	}

	#region Privates

	private ISocialServiceWithImageSupport facebook;
	private ISocialServiceWithImageSupport twitter;
	private ISocialService line;
	
	/// <summary>
	/// Created once per singleton instance, and the properties return null before Awake runs. The
	/// Twitter and Facebook constructors also register listeners and initialise their SDKs here.
	/// </summary>
	private void Awake()
	{
		line = new LineSocialService();
		twitter = new TwitterSocialServiceAndroid();
		facebook = new FacebookSocialServiceAndroid();
	}

	#endregion

}
