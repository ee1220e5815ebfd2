/*
 * Records one staff the player owns: its table id, its click count, and an index into the row's
 * percentage list. The row itself is looked up from the id on every access. The parameterless
 * constructor lets loading create an empty instance that Load then fills.
 */
namespace Models
{
	using System.Xml.Serialization;
	using UnityEngine;
	using UnityUtility;
	using GoogleFu;

	public class Staff
	{
		private int index;
		
		public Staff()
		{
		}
		
		public Staff(GoogleFu.Staff.rowIds id)
		{
			index = 0;
			ClickCount = 0;
			Id = id;
		}
		
		public string Name
		{
			get
			{
				return this.Row.GetName();
			}
		}
		
		public GoogleFu.Staff.rowIds Id{ get; private set;}
		public StaffRow Row
		{
			get
			{
				return GoogleFu.Staff.Instance.GetRow(this.Id);
			}
		}
		
		public int ClickCount{ get; private set;}
		public float Percentage
		{
			get
			{
				return Row._percentages[index];
			}
		}
		
		public float NextPercentage
		{
			get
			{
				// At the last entry this returns the current percentage, so callers never read
				// past the end of the list.
				if (index < Row._percentages.Count - 1)
				{
					return Row._percentages[index + 1];
				}
				else
				{
					return Percentage;
				}
			}
		}

		
		public void MoveToNext()
		{
			// The index stops at the last percentage entry and never advances beyond it.
			if (index < Row._percentages.Count - 1)
			{
				this.index += 1;
			}
		}
		
		public void AddClickCount()
		{
			ClickCount += 1;
		}
		
		public void Save(ES2Writer writer)
		{
			// Load reads back in this same order, so the write order and read order must stay
			// matched.
			writer.Write(this.index);
			writer.Write(this.ClickCount);
			writer.Write(this.Id);
		}
		
		public void Load(ES2Reader reader)
		{
	    	this.index = reader.Read<int>();
	    	this.ClickCount = reader.Read<int>();
	    	this.Id = reader.Read<GoogleFu.Staff.rowIds>();
		}
	}
}
