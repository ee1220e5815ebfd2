namespace Views
{
	/// <summary>
	/// How a dialog was closed; None while it is still open.
	/// </summary>
	public enum DialogResult
	{
		None,
		Ok,
		Cancel,
		Close,
		Purchase,
		Video,
	}
}
