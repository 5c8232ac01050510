/*
 * Activity where the user picks a province, or no region, from a checkbox list. The adapter builds
 * a fixed list and checks the entry that matches User.Region. A tap stores the choice in
 * User.Region, redraws the checks and calls Save. Save stores the settings asynchronously: on
 * success it closes the activity, and on failure it shows an alert offering a retry.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

using GARDEVIK.ListItems;
using GARDEVIK.MyData;

namespace GARDEVIK.Views
{
    [Activity(Label = "UserRegionSelect")]
    public class UserRegionSelect : Activity
    {
        private const string TAG = "Views.UserRegionSelect";
        private Log log;

        private TextView lblTitle;
        private ListView listView;

        private ListAdapter listAdapter;

        public UserRegionSelect()
        {
            log = new Log(TAG);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.UserRegionSelect);

            lblTitle = FindViewById<TextView>(Resource.Id.lblTitle);
            listView = FindViewById<ListView>(Resource.Id.listView);

            listView.Adapter = listAdapter = new ListAdapter(this);
            listView.ItemClick += listAdapter.OnListItemClick;

            lblTitle.Text = "Selecteer regio";
        }

        private void Save()
        {
            Hud.ShowPleaseWait(this);

            // The continuation runs off the UI thread, so the hud, Finish and the alert go through
            // RunOnUiThread.
            User.SaveSettingsAsync().ContinueWith(t =>
            {
                RunOnUiThread(() =>
                {
                    Hud.Hide(this);

                    // Finish runs only on success, so after an error the user stays on the list.
                    if (t.Result.Success)
                    {
                        Finish();
                    }
                    else
                    {
                        // Retry calls Save again. Cancel leaves the activity open with User.Region
                        // already changed in memory.
                        Alert.Create(this, Resource.String.title_save_error, Resource.String.message_save_error)
                            .PositiveButton(Resource.String.retry, (a, c) => { Save(); })
                            .NegativeButton(Resource.String.cancel)
                            .Show();
                    }
                });
            });
        }

        //
        // INNER TYPES
        //
        private class ListAdapter : BaseAdapter
        {
            private UserRegionSelect context;
            private List<string> regions;

            public ListAdapter(UserRegionSelect context)
            {
                this.context = context;

                // Twelve fixed province names, put in order by List.Sort using the current
                // culture's comparer.
                regions = new List<string>();
                regions.Add("Groningen");
                regions.Add("Friesland");
                regions.Add("Drenthe");
                regions.Add("Overijssel");
                regions.Add("Flevoland");
                regions.Add("Gelderland");
                regions.Add("Utrecht");
                regions.Add("Noord-Holland");
                regions.Add("Zuid-Holland");
                regions.Add("Zeeland");
                regions.Add("Noord-Brabant");
                regions.Add("Limburg");
                regions.Sort();
                // Added after the sort so it always stays last, making 13 entries.
                regions.Add("Geen Regio");
            }

            public override int Count
            {
                get
                {
                    return regions.Count;
                }
            }

            /// <summary>
            /// Rows are looked up in regions by position, not through this method.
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
                string region = regions[position];

                ListItems.CheckBox cb = ListItems.CheckBox.Load(context, convertView);
                cb.SetTitle(region);

                // Both sides are lower-cased and stripped of hyphens before comparing. For
                // example, a stored "NoordHolland" or "noord-holland" checks "Noord-Holland". An
                // empty User.Region checks no row.
                string userRegion = !String.IsNullOrEmpty(User.Region) ? User.Region.ToLower().Replace("-",String.Empty) : String.Empty;
                cb.SetChecked(userRegion.Equals(region.ToLower().Replace("-", String.Empty)));

                return cb;
            }

            public void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
            {
                // Stored as the exact display string, keeping its case and hyphen.
                User.Region = regions[e.Position];
                // Redraws every row, so only the new choice appears checked while Save runs.
                NotifyDataSetChanged();
                context.Save();
            }
        }
    }
}
