/*
 * Holds only whether a geocoding search counts as succeeded.
 */
namespace GARDEVIK.GoogleAPI
{
	public class GeoCodingResult
	{
		public bool IsSucceeded { get; set; }
	}
}
