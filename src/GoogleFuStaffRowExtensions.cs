/*
 * Moves between Staff sheet rows through the Staff singleton, converting among id, row, name and
 * index.
 */
using UnityEngine;

public static class GoogleFuStaffRowExtensions
{
	public static GoogleFu.StaffRow GetRow(this GoogleFu.Staff.rowIds id)
	{
		return GoogleFu.Staff.Instance.GetRow(id);
	}

	public static GoogleFu.Staff.rowIds GetId(this GoogleFu.StaffRow row)
	{
		return GoogleFu.Staff.Instance.GetRowId(row.GetName());
	}

	public static string GetName(this GoogleFu.StaffRow row)
	{
		// Assumes rowNames and Rows share the same order.
		return GoogleFu.Staff.Instance.rowNames[row.GetIndex()];
	}

	public static int GetIndex(this GoogleFu.StaffRow row)
	{
		// Matches by reference and returns -1 for a row not in Rows.
		return GoogleFu.Staff.Instance.Rows.FindIndex(one => one == row);
	}

	public static GoogleFu.StaffRow GetPrev(this GoogleFu.StaffRow row)
	{
		var index = row.GetIndex() - 1;
		// The first row has no previous row.
		if(index < 0)
		{
			return null;
		}
		var name = GoogleFu.Staff.Instance.rowNames[index];
		return GoogleFu.Staff.Instance.GetRow(name);
	}

	public static GoogleFu.StaffRow GetNext(this GoogleFu.StaffRow row)
	{
		var index = row.GetIndex() + 1;
		// At the last index the next index reaches Length, so null is returned.
		if(index >= GoogleFu.Staff.Instance.rowNames.Length)
		{
			return null;
		}
		var name = GoogleFu.Staff.Instance.rowNames[index];
		return GoogleFu.Staff.Instance.GetRow(name);
	}
}
