/*
 * Tracks a step through one challenge row's _percentages list. MoveToNext advances the index but
 * stops at the last entry. Save and Load use ES2 to write and read the index and then the Id, and
 * that order must match.
 */
using UnityEngine;

namespace Models
{
	public class Challenge
	{
		int index;

		public Challenge()
		{
		}

		public Challenge(GoogleFu.Challenge.rowIds id)
		{
			index = 0;
			Id = id;
		}

		public string Name { get { return Row.GetName(); } }
		public GoogleFu.Challenge.rowIds Id { get; private set; }
		public GoogleFu.ChallengeRow Row { get { return GoogleFu.Challenge.Instance.GetRow(Id); } }
		public float Percentage { get { return Row._percentages[index]; } }
		/// <summary>
		/// For example, with three percentages at index 2 there is no next entry, so the current
		/// value is returned.
		/// </summary>
		public float NextPercentage { get { return index < Row._percentages.Count - 1 ? Row._percentages[index + 1] : Percentage; } }

		public void MoveToNext()
		{
			if(index < Row._percentages.Count - 1)
			{
				index++;
			}
		}

		public void Save(ES2Writer writer)
		{
			writer.Write<int>(index);
			writer.Write<GoogleFu.Challenge.rowIds>(Id);
		}

		public void Load(ES2Reader reader)
		{
			index = reader.Read<int>();
			Id = reader.Read<GoogleFu.Challenge.rowIds>();
		}
	}
}
