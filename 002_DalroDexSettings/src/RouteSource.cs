/*
 * Enumerates where a route came from, with Unkown as the zero default.
 */
namespace DalroDex.Settings
{
	public enum RouteSource
	{
		Unkown = 0,
		Google = 1,
		Manual = 2
	}
}
