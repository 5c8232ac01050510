// The start: boots the stand-in device with the app and reads device commands from standard input,
// one a line, until `quit` or the end of input; prints what each command prints.
using System;
using System.IO;
using Android.App;

namespace Example
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string data = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "gardevik-" + Guid.NewGuid().ToString("N").Substring(0, 8));
			var device = Device.Boot(typeof(GARDEVIK.MainApp).Assembly, data);
			Console.WriteLine("device started, data folder " + device.DataDir + "; type screen, or a command");
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				if (Console.IsInputRedirected)
					Console.WriteLine("> " + line);
				Console.Write(device.Run(line));
				if (line.Trim() == "quit")
					return 0;
			}
			device.Run("quit");
			return 0;
		}
	}
}
