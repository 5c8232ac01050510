using System;

namespace GARDEVIK.MyData
{
	/// <summary>
	/// Weekdays of a traject alert, stored as an int (traject_alerts.days): the values never change.
	/// </summary>
	[Flags]
	public enum Days
	{
		None = 0,
		Monday = 1,
		Tuesday = 2,
		Wednesday = 4,
		Thursday = 8,
		Friday = 16,
		Saturday = 32,
		Sunday = 64,
		Weekdays = Monday | Tuesday | Wednesday | Thursday | Friday,
		Weekend = Saturday | Sunday,
		All = Weekdays | Weekend
	}
}
