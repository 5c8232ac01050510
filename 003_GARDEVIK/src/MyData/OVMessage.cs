namespace GARDEVIK.MyData
{
	/// <summary>
	/// A public-transport message with its title and text.
	/// </summary>
	public class OVMessage
	{
		public string Title { get; set; }

		public string Text { get; set; }
	}
}
