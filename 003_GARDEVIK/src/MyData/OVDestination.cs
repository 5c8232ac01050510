namespace GARDEVIK.MyData
{
	/// <summary>
	/// One departure of an OVLocation: {"tijd":"17:42","vertraagd":false,"bestemming":...,"locatie":"Spoor 5"}.
	/// </summary>
	public class OVDestination
	{
		public string DepartureTime { get; set; }

		public bool Delayed { get; set; }

		public string Name { get; set; }

		public string Location { get; set; }
	}
}
