/*
 * Event data carrying one success flag, set in the constructor and exposed read-only.
 */
using System;

namespace DalroDex.Settings
{
	public class RegisterRouteAlertEventArgs : EventArgs
	{
		private bool _succeeded = false;

		public RegisterRouteAlertEventArgs(bool succeeded)
		{
			this._succeeded = succeeded;
		}

		public bool Succeeded
		{
			get { return this._succeeded; }
		}
	}
}
