/*
 * Event data type that adds no values to the base EventArgs.
 */
using System;
using System.Xml.Serialization;




namespace DalroDex.Settings
{
	public class RouteEventArgs : EventArgs
	{


		public RouteEventArgs()
		{
		}

	}


}
