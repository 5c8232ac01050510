namespace GARDEVIK.MyData
{
	/// <summary>
	/// Container class for save operation results.
	/// </summary>
	public class RouteResult
	{
		/// <summary>
		/// Default contructor for instantiation.
		/// </summary>
		public RouteResult ()
		{
		}

		/// <summary>
		/// A boolean indicating if save succeeded.
		/// </summary>
		/// <value><c>true</c> if this instance is succeeded; otherwise, <c>false</c>.</value>
		public bool IsSucceeded { get; set; }

		/// <summary>
		/// Contains the error message, if any.
		/// </summary>
		/// <value>The error message.</value>
		public string ErrorMessage { get; set; }
	}
}
