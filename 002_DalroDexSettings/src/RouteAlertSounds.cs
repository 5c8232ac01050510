/*
 * Names route alert sounds as string constants and builds a list of all six of them.
 */
using System.Collections.Generic;

namespace DalroDex.Settings
{
	public static class RouteAlertSounds
	{
		public const string NONE			= "none";
		public const string IOS_DEFAULT		= "default";
		public const string CAR_HORN_TWICE	= "car_horn_twice";
		public const string GARDEVIK_TUNE		= "gardevik_tune";
		public const string CAR_BRAKE		= "car_brake";
		public const string PASSING_CAR		= "passing_car";

		/// <summary>
		/// Builds a new list on each call, so callers may change it freely; the default sound comes
		/// first and NONE last, unlike the declaration order.
		/// </summary>
		public static List<string> GetList()
		{
			List<string> list = new List<string>();
			list.Add(RouteAlertSounds.IOS_DEFAULT);
			list.Add(RouteAlertSounds.GARDEVIK_TUNE);
			list.Add(RouteAlertSounds.CAR_HORN_TWICE);
			list.Add(RouteAlertSounds.CAR_BRAKE);
			list.Add(RouteAlertSounds.PASSING_CAR);
			list.Add(RouteAlertSounds.NONE);
			return list;
		}
	}
}
