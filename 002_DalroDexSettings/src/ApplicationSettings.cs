

/*
 * Holds one shared Application value; both accessors call Application.Load() while the backing
 * field is null, before reading or replacing it.
 */
namespace DalroDex.Settings
{
	public class ApplicationSettings
	{		
		public ApplicationSettings()
		{
		}


		public static Application Application
		{
			get { 
				if (_application == null)
					Application.Load();
				return ApplicationSettings._application; 
			}
			set {
				if (_application == null)
					Application.Load();
				ApplicationSettings._application = value; 
			}
		}	
		internal static Application _application = null;
		
	}
}
