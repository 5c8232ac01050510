/*
 * Lets the user pick a phone contact and turns its address into coordinates for a route location.
 * The adapter reads the address book on a background task, sorts the contacts by last name and
 * hands the list over on the UI thread. A tap builds a "street city" query from the contact.
 * SearchAddress geocodes that query, writes the first result into the Location given to the
 * constructor, and pops the "address_select" fragment through the hosting Routes activity.
 * Failures show alerts, and the retry option repeats the same search.
 */
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using System;
using System.Collections.Generic;
using System.Linq;

using GARDEVIK.GoogleAPI;
using GARDEVIK.Views;
using GARDEVIK.MyData;

using Xamarin.Contacts;

namespace GARDEVIK.Fragments
{
    public class ContactAddressSelect : Base
    {
        private const string TAG = "Fragments.ContactAddressSelect";
        private Log log;

        /// <summary>
        /// Set only when the host activity is a Views.Routes; the pops after a selection or an
        /// empty address book go through it.
        /// </summary>
        private Views.Routes activityRoutes;

        /// <summary>
        /// Changed in place instead of being replaced, so whoever passed it in sees the chosen
        /// address after the fragment is popped.
        /// </summary>
        private MyData.Location location;

        private ListView listView;

        private ListAdapter listAdapter;

        private GeoCoding geoCoding;

        public ContactAddressSelect(MyData.Location location) : base()
        {
            log = new Log(TAG);
            this.location = location;

            geoCoding = new GeoCoding();
        }

        public override void OnAttach(Activity activity)
        {
            base.OnAttach(activity);

            if (activity is Views.Routes)
            {
                activityRoutes = (Views.Routes)activity;
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.AddressSelect, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            listView = view.FindViewById<ListView>(Resource.Id.listView);

            // The adapter constructor starts loading contacts at once. The list is empty until
            // that load finishes.
            listView.Adapter = listAdapter = new ListAdapter(this);

            //Event Handlers
            listView.ItemClick += listAdapter.OnListItemClick;

            //Create divider
            listView.Divider = new ColorDrawable(Color.Black);
            listView.DividerHeight = 1;
        }

        private void SearchAddress(string address)
        {
            Hud.ShowPleaseWait(Activity);

            // The continuation runs off the UI thread, so the hud, alerts and fragment pop are all
            // sent through RunOnUiThread.
            geoCoding.SearchAsync(address, false).ContinueWith(t =>
            {
                Activity.RunOnUiThread(() =>
                {
                    Hud.Hide(Activity);

                    if (t.Result.IsSucceeded)
                    {
                        // A search that succeeds but returns no results is reported as "no
                        // location found", not as a failure.
                        if (geoCoding.ResultList.Count == 0)
                        {
                            Alert.Create(Activity, null, "Geen locatie voor deze adresgegevens gevonden. Selecteer een ander adres.").PositiveButton(Resource.String.ok).Show();
                        }
                        else //Valid
                        {
                            // Only the first geocoding result is used. The stored address is the
                            // query text, not any text returned by the geocoder.
                            location.Address = address;
                            location.Latitude = geoCoding.ResultList[0].Latitude;
                            location.Longitude = geoCoding.ResultList[0].Longitude;

                            activityRoutes.PopFragment("address_select");
                        }
                    }
                    else
                    {
                        // Retry calls SearchAddress again with the same text, which shows the wait
                        // hud again.
                        Alert.Create(Activity, null, "Ophalen van locatiegegevens is mislukt. Wil je het opnieuw proberen?")
                            .PositiveButton(Resource.String.retry, (a, c) => { SearchAddress(address); })
                             .NegativeButton(Resource.String.no)
                             .Show();
                    }
                });
            });
        }


        // INNER TYPES
        private class ListAdapter : BaseAdapter
        {
            private ContactAddressSelect context;
            /// <summary>
            /// Replaced whole on the UI thread and never changed in place, so Count and GetView
            /// always see a complete list.
            /// </summary>
            private List<Contact> contacts;

            public ListAdapter(ContactAddressSelect context)
            {
                this.context = context;
                InitList();
            }

            private Log log
            {
                get { return context.log; }
            }

            public void InitList()
            {
                Hud.Show(context.Activity, "Contacten laden");
                contacts = new List<Contact>();

                AddressBook book = new AddressBook(context.Activity);

                // The task t is not inspected, so the loading below runs whatever the permission
                // request returned.
                book.RequestPermission().ContinueWith(t =>
                {
                    // With an empty book, the alert's only button pops this fragment. The code
                    // below still runs and hands over an empty list.
                    if (Enumerable.Count(book.ToList()) == 0)
                    {
                        Alert.Create(context.Activity, null, context.Activity.GetString(Resource.String.mss_no_contact_found_in_phone)).PositiveButton(Resource.String.ok, (a, c) => { context.activityRoutes.PopFragment("address_select"); }).ShowInUIThread();
                    }
                    // pager the list, into a list of its own: the adapter's list changes only on the
                    // UI thread
                    List<Contact> found = new List<Contact>();
                    int page = 0;
                    int pageSize = 15;
                    // Reads the book 15 contacts at a time until a page comes back empty. For
                    // example, 32 contacts give pages of 15, 15 and 2; the fourth page skips 45
                    // and is empty, which ends the loop.
                    while (true)
                    {
                        IEnumerable<Contact> curPage = Enumerable.Skip(book, page * pageSize).Take(pageSize);
                        if (Enumerable.Count(curPage) == 0)
                            break;
                        else
                        {
                            found.AddRange(curPage);
                            page++;
                        }
                    }
                    // order the contacts
                    found = Enumerable.ToList(Enumerable.OrderBy(found, c => c.LastName));
                    // The adapter takes the new list and is told of it on the UI thread, as list views require.
                    context.Activity.RunOnUiThread(() =>
                    {
                        contacts = found;
                        NotifyDataSetChanged();
                        Hud.Hide(context.Activity);
                    });
                });
            }

            public override int Count
            {
                get
                {
                    return contacts.Count;
                }
            }

            /// <summary>
            /// Rows are taken from contacts by position, not through this method.
            /// </summary>
            public override Java.Lang.Object GetItem(int position)
            {
                return null;
            }

            public override long GetItemId(int position)
            {
                return position;
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                // Load reuses convertView when the list passes back a recycled row.
                ListItems.AddressSearch view = ListItems.AddressSearch.Load(context.Activity, convertView);
                view.SetContact(contacts[position]);

                return view;
            }

            //Event Handlers
            public void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
            {
                log.Debug("OnListItemClick() Position: {0}", e.Position);
                Contact c = contacts[e.Position];
                log.Debug("OnListItemClick() Contact selected: name={0} {1}, address_count={2}", c.FirstName, c.LastName, Enumerable.Count(c.Addresses));

                // A contact with no addresses at all is ignored without any message.
                if(Enumerable.Count(c.Addresses) > 0)
                {
                    Xamarin.Contacts.Address address = null;

                    try
                    {
                        // First throws when no address has both a non-blank street and city. The
                        // empty catch turns that into the null case handled below.
                        address = Enumerable.First(c.Addresses, a => !String.IsNullOrWhiteSpace(a.StreetAddress) && !String.IsNullOrWhiteSpace(a.City));
                    }
                    catch { }
                    
                    if(address == null)
                    {
                        Alert.Create(context.Activity, null, "Dit contact heeft geen geldig adres geconfigueerd. Straat en plaatsnaam zijn vereist.").NeutralButton(Resource.String.ok).Show();
                        return;
                    }

                    // For example, street "Markt 1" and city "Utrecht" give the query "Markt 1
                    // Utrecht".
                    context.SearchAddress(String.Format("{0} {1}",address.StreetAddress, address.City));
                }
            }
        }
    }
}
