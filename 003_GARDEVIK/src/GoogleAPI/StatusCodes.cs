/*
 * Maps the status text of a Google web API answer onto an enum, with Unknown for everything else.
 */
namespace GARDEVIK.GoogleAPI
{
	/// <summary>
	/// The "status" of a Google web API answer.
	/// </summary>
	public enum StatusCodes
	{
		Ok,
		ZeroResults,
		OverQueryLimit,
		RequestDenied,
		InvalidRequest,
		Unknown
	}

	static class StatusCodesExtension
	{
		public static StatusCodes ParseStatusCode(this string status)
		{
			// Matching is exact and case-sensitive, so a null status, a lowercase "ok" or any
			// unlisted text falls through to Unknown.
			switch (status)
			{
				case "OK": return StatusCodes.Ok;
				case "ZERO_RESULTS": return StatusCodes.ZeroResults;
				case "OVER_QUERY_LIMIT": return StatusCodes.OverQueryLimit;
				case "REQUEST_DENIED": return StatusCodes.RequestDenied;
				case "INVALID_REQUEST": return StatusCodes.InvalidRequest;
			}
			return StatusCodes.Unknown;
		}
	}
}
