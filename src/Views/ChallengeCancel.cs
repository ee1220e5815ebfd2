/*
 * A two-button dialog that adds nothing to its base behaviour.
 */
namespace Views
{
	public class ChallengeCancel : DialogTwoButtonBase
	{
	}
}
