using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace DalroDex.Settings
{
	/// <summary>
	/// The settings file of the first version, AppSettings.dat, as XML. Loading makes the read
	/// object the one ApplicationSettings.Application returns; its routes fill the static Routes.
	/// </summary>
	public class Application
	{
		private const string FILENAME = "AppSettings.dat";

		public Application()
		{
		}

		public static List<Route> Routes = new List<Route>();

		public bool MapShowFiles { get; set; }

		public bool MapShowWerkzaamheden { get; set; }

		public bool MapShowOngeval { get; set; }

		public bool MapShowOther { get; set; }

		/// <summary>
		/// Carries the static Routes in and out of the file.
		/// </summary>
		[XmlArray("Routes")]
		public List<Route> FileRoutes
		{
			get { return Application.Routes; }
			set { Application.Routes = value; }
		}

		public static void Load()
		{
			Load(Environment.GetFolderPath(Environment.SpecialFolder.Personal), false);
		}

		/// <summary>
		/// Reads AppSettings.dat, or AppSettings.dat.bak when useBackup. A missing file leaves an
		/// empty settings object without routes.
		/// </summary>
		public static void Load(string folder, bool useBackup)
		{
			string file = Path.Combine(folder, useBackup ? FILENAME + ".bak" : FILENAME);
			Application.Routes = new List<Route>();
			Application application = new Application();
			if (File.Exists(file))
			{
				using (FileStream stream = File.OpenRead(file))
				{
					application = (Application)new XmlSerializer(typeof(Application)).Deserialize(stream);
				}
			}
			ApplicationSettings._application = application;
		}
	}
}
