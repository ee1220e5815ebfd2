/*
 * Moves between Collection sheet rows through the Collection singleton. It parses a row's
 * condition string into CollectionCondition and converts among id, row, name and index.
 */
using UnityEngine;
using Models;

public static class GoogleFuCollectionRowExtensions
{
	public static CollectionCondition GetCondition(this GoogleFu.CollectionRow row)
	{
		// Throws if _condition is not a CollectionCondition name.
		return (CollectionCondition)System.Enum.Parse(typeof(CollectionCondition), row._condition);
	}

	public static GoogleFu.CollectionRow GetRow(this GoogleFu.Collection.rowIds id)
	{
		return GoogleFu.Collection.Instance.GetRow(id);
	}

	public static GoogleFu.Collection.rowIds GetId(this GoogleFu.CollectionRow row)
	{
		return GoogleFu.Collection.Instance.GetRowId(row.GetName());
	}

	public static string GetName(this GoogleFu.CollectionRow row)
	{
		// Assumes rowNames and Rows share the same order.
		return GoogleFu.Collection.Instance.rowNames[row.GetIndex()];
	}

	public static int GetIndex(this GoogleFu.CollectionRow row)
	{
		// Matches by reference and returns -1 for a row not in Rows.
		return GoogleFu.Collection.Instance.Rows.FindIndex(one => one == row);
	}

	public static GoogleFu.CollectionRow GetPrev(this GoogleFu.CollectionRow row)
	{
		var index = row.GetIndex() - 1;
		// The first row has no previous row.
		if(index < 0)
		{
			return null;
		}
		var name = GoogleFu.Collection.Instance.rowNames[index];
		return GoogleFu.Collection.Instance.GetRow(name);
	}

	public static GoogleFu.CollectionRow GetNext(this GoogleFu.CollectionRow row)
	{
		var index = row.GetIndex() + 1;
		// For example, with 4 rows the row at index 3 gives 4, which equals Length, so null is
		// returned.
		if(index >= GoogleFu.Collection.Instance.rowNames.Length)
		{
			return null;
		}
		var name = GoogleFu.Collection.Instance.rowNames[index];
		return GoogleFu.Collection.Instance.GetRow(name);
	}
}
