/*
 * Outcome of an operation: a success flag and, when it fails, an error message.
 */
namespace GARDEVIK.MyData
{
	public class UserResult
	{
		public bool Success { get; set; }

		public string ErrorMessage { get; set; }
	}
}
