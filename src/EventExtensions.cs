/*
 * Invokes an event delegate only when it has subscribers. The non-generic overload passes
 * EventArgs.Empty.
 */
using UnityEngine;

public static class EventExtensions
{
	public static void SafeInvoke(this System.EventHandler self, object sender)
	{
		if(self != null)
		{
			self(sender, System.EventArgs.Empty);
		}
	}

	public static void SafeInvoke<T>(this System.EventHandler<T> self, object sender, T args) where T : System.EventArgs
	{
		if(self != null)
		{
			self(sender, args);
		}
	}
}
