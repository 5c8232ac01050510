using System;
using System.Xml.Serialization;


using Google.BindingLibrary.Core.Elements;
using Google.BindingLibrary.JsonElements;
using Google.BindingLibrary.JsonElements.Places;


namespace DalroDex.Settings
{
	/// <summary>
	/// Holds no data; subscribers learn only that the event fired.
	/// </summary>
	public class RouteEventArgs : EventArgs
	{


		public RouteEventArgs()
		{
		}

	}


}
