// Stands in for Xamarin.Mobile's Xamarin.Contacts: the phone's address book, read from contacts.json in
// the device's data folder (Environment.SpecialFolder.Personal), e.g.
// [{"firstName":"Jan","lastName":"Jansen","addresses":[{"streetAddress":"Damrak 1","city":"Amsterdam"}]}]
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Android.Content;

namespace Xamarin.Contacts
{
	public partial class Address
	{
		public string StreetAddress { get; set; }
		public string City { get; set; }
	}

	public partial class Contact
	{
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public IEnumerable<Address> Addresses { get; set; }
	}

	/// <summary>Each enumeration reads the file again, as each query asks the contacts provider again.</summary>
	public sealed partial class AddressBook : IEnumerable<Contact>
	{
		public AddressBook(Context context) { }

		/// <summary>The stand-in device grants the contacts permission.</summary>
		public Task<bool> RequestPermission() { return Task.FromResult(true); }

		public IEnumerator<Contact> GetEnumerator()
		{
			string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "contacts.json");
			var list = File.Exists(path) ? JsonSerializer.Deserialize<List<Contact>>(File.ReadAllText(path), new JsonSerializerOptions { PropertyNameCaseInsensitive = true }) : null;
			foreach (var c in list ?? new List<Contact>())
			{
				c.Addresses = c.Addresses ?? Enumerable.Empty<Address>();
				yield return c;
			}
		}

		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}
}
