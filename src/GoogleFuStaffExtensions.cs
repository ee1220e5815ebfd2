/*
 * Parses Staff row ids from names and picks a random row name.
 */
using UnityEngine;

public static class GoogleFuStaffExtensions
{
	public static GoogleFu.Staff.rowIds GetRowId(this GoogleFu.Staff self, string id)
	{
		return (GoogleFu.Staff.rowIds)System.Enum.Parse(typeof(GoogleFu.Staff.rowIds), id);
	}

	public static string GetRandomRowName(this GoogleFu.Staff self)
	{
		// The integer Random.Range excludes its maximum, so with 3 names the index is 0, 1 or 2.
		return self.rowNames[Random.Range(0, self.rowNames.Length)];
	}
}
