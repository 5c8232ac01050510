using System;

namespace GARDEVIK.MyData
{
	/// <summary>
	/// Container class for Routes update result operation.
	/// </summary>
	public class RoutesResult
	{
		/// <summary>
		/// Default constructor for instantiation.
		/// </summary>
		public RoutesResult ()
		{
		}

		/// <summary>
		/// Boolean indicating if update was a success.
		/// </summary>
		/// <value><c>true</c> if success; otherwise, <c>false</c>.</value>
		public bool Success { get; set; }

		/// <summary>
		/// Boolean indicating if updating operation was cancelled
		/// </summary>
		/// <value><c>true</c> if cancelled; otherwise, <c>false</c>.</value>
		public bool Cancelled { get; set; }

		/// <summary>
		/// Contains an error message, if any.
		/// </summary>
		/// <value>The error message.</value>
		public string ErrorMessage { get; set; }
	}
}
