/*
 * Measures a fixed number of seconds from a wall-clock start time, with DateTime.MinValue meaning
 * not started. Remain is clamped at zero, and IsOver is true once nothing remains, including for a
 * timer that was never started. Count gives the whole periods elapsed, and Sum moves the start
 * forward while keeping any partial period. Binary stores the start time for saving.
 */
namespace Models
{
	using System.Xml.Serialization;
	using UnityEngine;
	using UnityUtility;
	using System;

	public class RecoverTimer
	{
		private DateTime dateTime;
		
		private int seconds;
		
		public RecoverTimer(int seconds)
		{
			Reset();
			this.seconds = seconds;
		}
		
		public void Start()
		{
			dateTime = DateTime.Now;
		}
		
		public void Reset()
		{
			dateTime = DateTime.MinValue;
		}
		
		public TimeSpan Progress
		{
			get
			{
				return DateTime.Now - dateTime;
			}
		}

		public TimeSpan Remain
		{
			get
			{
				var remain = TimeSpan.FromSeconds(seconds) - Progress;
				// Clamped so an overdue timer reports zero; IsOver relies on this exact zero.
				if (remain.TotalMinutes < 0)
				{
					return TimeSpan.Zero;
				}
				return remain;
			}
		}
		
		public int Count
		{
			get
			{
				if (IsValid)
				{
					return (int)(Progress.TotalSeconds / seconds);
				}
				
				return 0;
			}
		}
		
		public void Sum()
		{
			if (Count > 0)
			{
				// Keeps the partial period: 1500 s elapsed on a 600 s period leaves a start 300 s
				// in the past.
				dateTime = DateTime.Now - TimeSpan.FromSeconds(Progress.TotalSeconds % seconds);
			}
		}
		
		public bool IsOver
		{
			get
			{
				return Remain.TotalSeconds == 0;
			}
		}
		
		public bool IsValid
		{
			get
			{
				return dateTime != DateTime.MinValue;
			}
		}
		
		public long Binary
		{
			get
			{
				return dateTime.ToBinary();
			}
			set
			{
				dateTime = DateTime.FromBinary(value);
			}
		}
	}
}
