/*
 * Outcome of a places search: a success flag and the parsed status.
 */
namespace GARDEVIK.GoogleAPI
{
	public class PlacesResult
	{
		public bool IsSucceeded { get; set; }

		public StatusCodes Status { get; set; }
	}
}
