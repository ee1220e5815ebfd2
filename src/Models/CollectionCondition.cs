namespace Models
{
	/// <summary>
	/// What adds a collection card; CollectionRow._condition holds one of these names.
	/// </summary>
	public enum CollectionCondition
	{
		Office,
		StaffCount,
		StaffRelease,
		StaffClickCount,
		StaffFail,
		ChallengeRelease,
		ChallengeFail,
		Sns,
	}
}
