/*
 * Logging used across the app: instance methods carry a fixed tag, static ones take the tag on
 * each call, and all of them funnel into Write. Write formats the message, appends any exception,
 * sends it to Android's log at the matching level and then inserts the same entry into the logs
 * table.
 */
using System;

namespace GARDEVIK
{
	/// <summary>
	/// App logger: each entry goes to Android's log under its tag and into the logs table of DB.Logs.
	/// Never throws, since it is called inside catch blocks and from many threads.
	/// </summary>
	public class Log
	{
		/// <summary>
		/// Shared by all instances, so inserts from different threads reach the database one at a
		/// time.
		/// </summary>
		private static readonly object dbLock = new object();

		private string tag;

		public Log(string tag)
		{
			this.tag = tag;
		}

		public void Trace(string fmt, params object[] args) { Write("TRACE", tag, null, fmt, args); }
		public void Debug(string fmt, params object[] args) { Write("DEBUG", tag, null, fmt, args); }
		public void Info(string fmt, params object[] args) { Write("INFO", tag, null, fmt, args); }
		public void Warning(string fmt, params object[] args) { Write("WARNING", tag, null, fmt, args); }
		public void Error(string fmt, params object[] args) { Write("ERROR", tag, null, fmt, args); }
		public void Exception(System.Exception ex, string fmt, params object[] args) { Write("EXCEPTION", tag, ex, fmt, args); }

		public static void trace(string tag, string fmt, params object[] args) { Write("TRACE", tag, null, fmt, args); }
		public static void debug(string tag, string fmt, params object[] args) { Write("DEBUG", tag, null, fmt, args); }
		public static void info(string tag, string fmt, params object[] args) { Write("INFO", tag, null, fmt, args); }
		public static void warning(string tag, string fmt, params object[] args) { Write("WARNING", tag, null, fmt, args); }
		public static void error(string tag, string fmt, params object[] args) { Write("ERROR", tag, null, fmt, args); }
		public static void exception(string tag, System.Exception ex, string fmt, params object[] args) { Write("EXCEPTION", tag, ex, fmt, args); }

		private static void Write(string type, string tag, System.Exception ex, string fmt, object[] args)
		{
			try
			{
				string message = fmt ?? string.Empty;
				if (args != null && args.Length > 0)
				{
					try
					{
						// A format string that does not fit its arguments, such as "{1}" with a
						// single argument, keeps the raw text and appends the arguments joined by
						// commas.
						message = string.Format(message, args);
					}
					catch (FormatException)
					{
						message += " " + string.Join(", ", args);
					}
				}
				if (ex != null)
				{
					// The exception's full text, including its stack trace, goes on a new line.
					message += Environment.NewLine + ex;
				}
				tag = tag ?? string.Empty;

				// Failures of Android logging are swallowed here so that the database insert still
				// runs.
				try
				{
					switch (type)
					{
						case "TRACE": Android.Util.Log.Verbose(tag, message); break;
						case "DEBUG": Android.Util.Log.Debug(tag, message); break;
						case "INFO": Android.Util.Log.Info(tag, message); break;
						case "WARNING": Android.Util.Log.Warn(tag, message); break;
						// EXCEPTION, ERROR and any other type go to the error level.
						default: Android.Util.Log.Error(tag, message); break;
					}
				}
				catch
				{
				}

				// The logs table exists once DB.CreateAndUpdateTables has run; until then the insert fails quietly
				lock (dbLock)
				{
					var db = DB.Logs;
					if (db != null)
					{
						db.Execute("INSERT INTO logs(type, tag, message) VALUES(?,?,?)", type, tag, message);
					}
				}
			}
			catch
			{
			}
		}
	}
}
