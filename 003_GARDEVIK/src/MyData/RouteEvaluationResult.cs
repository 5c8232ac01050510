namespace GARDEVIK.MyData
{
	/// <summary>
	/// Container class for route evaluation save result.
	/// </summary>
	public class RouteEvaluationResult
	{
		/// <summary>
		/// Contructor for instantiation.
		/// </summary>
		public RouteEvaluationResult ()
		{
		}

		/// <summary>
		/// Gets or sets a boolean indicating if saving was successful.
		/// </summary>
		/// <value><c>true</c> if success; otherwise, <c>false</c>.</value>
		public bool Success { get; set; }

		/// <summary>
		/// Gets or sets the error message.
		/// </summary>
		/// <value>The error message.</value>
		public string ErrorMessage { get; set; }
	}
}
