/*
 * Queries the Collection sheet: filters rows by condition and maps name strings to row ids.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Models;

public static class GoogleFuCollectionExtensions
{
	public static IEnumerable<GoogleFu.CollectionRow> GetCollection(this GoogleFu.Collection self, CollectionCondition condition)
	{
		// Yields lazily, keeping rows whose _condition string exactly equals the enum value's
		// name.
		foreach(var one in self.Rows)
		{
			if(one._condition == condition.ToString())
			{
				yield return one;
			}
		}
	}

	public static GoogleFu.Collection.rowIds GetRowId(this GoogleFu.Collection self, string id)
	{
		// Enum.Parse throws for names that are not row ids.
		return (GoogleFu.Collection.rowIds)System.Enum.Parse(typeof(GoogleFu.Collection.rowIds), id);
	}
}
