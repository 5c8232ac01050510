/*
 * Serializable route kinds with explicit values; Unkown is zero and Other is 9, not 3.
 */
using System;

namespace DalroDex.Settings
{
	[Serializable]
	public enum RouteTypes
	{
		Unkown = 0,
		HomeToWork = 1,
		WorkToHome = 2,
		Other = 9
	}
}
