namespace Views
{
	/// <summary>
	/// A collection card dialog, given its row before its Start runs.
	/// </summary>
	public interface ICollectionDialog
	{
		void Initialize(GoogleFu.CollectionRow row);
	}
}
