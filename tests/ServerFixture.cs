using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using Microsoft.AspNetCore.Builder;
using Xunit;

// The app keeps static state (routes, settings, database connections, the process's proxy): no test runs in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GARDEVIK.Tests
{
	/// <summary>
	/// Starts the stand-in server (stubs/Service) in this process on a free loopback port and points the process's
	/// proxy at it, so that HttpClient and HttpWebRequest reach it with the real hosts in their URLs.
	/// </summary>
	public class ServerFixture : IDisposable
	{
		public ServerFixture()
		{
			App = ServiceStandIn.Program.Start("--urls", "http://127.0.0.1:0");
			Url = App.Urls.First();
			WebProxy proxy = new WebProxy(Url);
			HttpClient.DefaultProxy = proxy;
			WebRequest.DefaultWebProxy = proxy;
		}

		public WebApplication App { get; private set; }

		public string Url { get; private set; }

		public void Dispose()
		{
			App.StopAsync().Wait();
		}
	}

	[CollectionDefinition("App")]
	public class AppCollection : ICollectionFixture<ServerFixture>
	{
	}
}
