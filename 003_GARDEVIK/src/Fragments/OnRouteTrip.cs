/*
 * Drives the live trip screen. It starts OnRoute updating and, on each successful update, redraws
 * route, current traject, delay, max speed, alternative trajects and messages. It moves to the
 * summary when the destination is reached or the user stops. OnViewCreated binds the views and
 * creates both adapters before the first UpdateDisplayValues, then registers OnRouteUpdated and
 * calls BeginUpdating. Stop and arrival both run an async OnRoute call; on success they clear the
 * last known location and replace the body with the summary, and on failure they offer a retry.
 * The messages grid and the detail panel share showedGardevikMessage to mark the message being
 * shown.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using GARDEVIK.ListItems;
using GARDEVIK.MyData;

namespace GARDEVIK.Fragments
{
    public class OnRouteTrip : OnRouteBase
    {
        private const string TAG = "Fragments.OnRouteTrip";
        readonly Log log;

        // Adapters
        ListAdapter listAdapter;
        MessagesAdapter messagesAdapter;

        // Views
        TextView lblRouteName;
        TextView lblTrajectName;
        TextView lblRemainingTimeValue;
        TextView lblDelayTimeValue;
        TextView lblMaxSpeed;
        ListView listViewAlternatives;
        Android.Widget.Button btnStop;
        ImageView imgMaxSpeed;
        LinearLayout layoutMaxSpeed;
        LinearLayout layoutGridContent;
        // Messages
        LinearLayout layoutMessages;
        GridView gridMessages;
        LinearLayout layoutMessage;
        TextView lblMessageTitle;
        TextView lblMessageTime;
        TextView lblMessageText;

        // Showed gardevik message
        MyData.GardevikMessage showedGardevikMessage;


        public OnRouteTrip() : base()
        {
            this.log = new Log(TAG);
        }

        // LIFECYCLE
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Hides the top bar during the trip; the summary shows it again.
            OnRouteActivity.SetTopBarVisibility(false);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.OnRouteTrip, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Get refs to controls
            this.lblRouteName = view.FindViewById<TextView>(Resource.Id.lblRouteName);
            this.lblTrajectName = view.FindViewById<TextView>(Resource.Id.lblTrajectName);
            this.lblRemainingTimeValue = view.FindViewById<TextView>(Resource.Id.lblRemainingTimeValue);
            this.lblDelayTimeValue = view.FindViewById<TextView>(Resource.Id.lblDelayTimeValue);
            this.lblMaxSpeed = view.FindViewById<TextView>(Resource.Id.lblMaxSpeed);
            this.listViewAlternatives = view.FindViewById<ListView>(Resource.Id.listViewAlternatives);
            this.btnStop = view.FindViewById<Android.Widget.Button>(Resource.Id.btnStop);
            this.imgMaxSpeed = view.FindViewById<ImageView>(Resource.Id.imgMaxSpeed);
            this.layoutMaxSpeed = view.FindViewById<LinearLayout>(Resource.Id.layoutMaxSpeed);

            this.layoutMessages = view.FindViewById<LinearLayout>(Resource.Id.layoutMessages);
            // Messages
            this.gridMessages = view.FindViewById<GridView>(Resource.Id.gridMessages);
            // Both adapters must exist before UpdateDisplayValues runs, since it calls RefreshList
            // on each of them.
            this.gridMessages.Adapter = this.messagesAdapter = new MessagesAdapter(this);

            this.layoutMessage = view.FindViewById<LinearLayout>(Resource.Id.layoutMessage);
            this.lblMessageTitle = view.FindViewById<TextView>(Resource.Id.lblMessageTitle);
            this.lblMessageTime = view.FindViewById<TextView>(Resource.Id.lblMessageTime);
            this.lblMessageText = view.FindViewById<TextView>(Resource.Id.lblMessageText);


            // Listview alternatives
            this.listViewAlternatives.Adapter = this.listAdapter = new ListAdapter(this);

            // Messages
            this.gridMessages.ItemClick += messagesAdapter.OnItemClick;


            // Stopping asks for confirmation first; only Yes calls Stop.
            this.btnStop.Click += delegate
            {
                this.log.Debug("Stop button clicked");

                Alert.Create(base.Activity, Resource.String.onroutetrip_stopalert_title, Resource.String.onroutetrip_stopalert_message)
                    .PositiveButton(Resource.String.yes, (a, c) => this.Stop())
                    .NegativeButton(Resource.String.no)
                    .Show();
            };



            // Other
            this.imgMaxSpeed.SetImageResource(Resource.Drawable.onroutetrip_maxspeed);
            // Fills the screen once from the current state before any update arrives.
            this.UpdateDisplayValues();

            // Assigning, not adding, replaces any callback set before, so only this fragment
            // instance gets updates. It is set before BeginUpdating so that results from the start
            // already reach OnRouteUpdated.
            OnRoute.OnUpdate = this.OnRouteUpdated;

            this.Start();
        }

        public override void OnPause()
        {
            log.Trace("OnPause()");

            base.OnPause();
        }

        
        // ONROUTE METHODS
        private void OnRouteUpdated(OnRouteResult result)
        {
            // Arrival is checked before Success, so reaching the destination ends the trip
            // regardless of the result; other failed results leave the display unchanged.
            if (OnRoute.ArrivedAtDestination)
            {
                Finish();
            }
            else if (result.Success)
            {
                this.UpdateDisplayValues();
            }
        }

        // ROUTE UPDATEN
        private void UpdateDisplayValues()
        {
            // Marshals to the UI thread, so the same method serves both OnViewCreated and the
            // update callback, which may run off the UI thread.
            this.Activity.RunOnUiThread(() =>
                {
                    this.lblRouteName.Text = OnRoute.CurrentRoute.Name;
                    this.listAdapter.RefreshList();
                    this.messagesAdapter.RefreshList();

                    // Gardevik messages
                    if (OnRoute.CurrentTraject.GardevikMessages.Count > 0)
                    {
                        // The icon strip is shown only while the current traject has messages;
                        // otherwise the whole messages block is Gone.
                        this.layoutMessages.Visibility = ViewStates.Visible;

                        // Try to get 'new' GardevikMessage
                        MyData.GardevikMessage newGardevikMessage = OnRoute.CurrentTraject.GardevikMessages.Find(m => m.IsNew);
                        // Opens the detail panel for the first message flagged IsNew. Find returns
                        // null when none is flagged, which hides the panel.
                        this.ShowGardevikMessage(newGardevikMessage);

                    }
                    else
                    {
                        this.layoutMessages.Visibility = ViewStates.Gone;
                    }
                    // Trajectgegevens
                    this.lblTrajectName.Text = OnRoute.CurrentTraject.Name;
                    this.lblRemainingTimeValue.Text = OnRoute.CurrentTraject.GetTravelTime();
                    // TotalMinutes is rounded to whole minutes with a leading plus; for example,
                    // 7.6 gives "+8 min".
                    this.lblDelayTimeValue.Text = string.Format ("+{0} min", Math.Round(OnRoute.CurrentTraject.TravelDelayTime.TotalMinutes, 0));

                    // Max Speed
                    if (OnRoute.MaxSpeed > 0)
                    {
                        this.layoutMaxSpeed.Visibility = ViewStates.Visible;
                        this.lblMaxSpeed.Text = OnRoute.MaxSpeed.ToString();
                    }
                    else
                    {
                        // Invisible, unlike Gone, keeps the speed block's space, so nearby views
                        // do not shift when no limit is known (MaxSpeed 0 or less).
                        this.layoutMaxSpeed.Visibility = ViewStates.Invisible;
                    }
                });
        }

        // MESSAGES
        private void ShowGardevikMessage(MyData.GardevikMessage msg)
        {
            try
            {
                // Stored first, even when null, so the grid's indicator follows whatever the panel
                // shows.
                this.showedGardevikMessage = msg;

                if (msg != null)
                {
                    // Road and title are joined with a space and trimmed, so a null road, which
                    // string.Format writes as empty, leaves no leading space.
                    this.lblMessageTitle.Text = string.Format("{0} {1}", msg.Road, msg.Title).Trim();
                    this.lblMessageTime.Visibility = ViewStates.Gone;
                    this.lblMessageText.Text = msg.FullMessage;
                    this.layoutMessage.Visibility = ViewStates.Visible;
                }
                else
                {
                    this.layoutMessage.Visibility = ViewStates.Gone;
                }

                // Redraws the grid so MessagesAdapter moves the indicator to the message now
                // shown.
                this.messagesAdapter.NotifyDataSetChanged();
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged and swallowed, so they do not propagate out of the
                // UI-thread callback or the grid click handler.
                this.log.Exception(ex, "Exception during ShowGardevikMessage(): {0}", ex.Message);
            }
            
        }


        // UPDATE SERVICE METHODS
        private void Start()
        {
            this.log.Trace("Start()");

            OnRoute.BeginUpdating();
        }

        /// <summary>
        /// Cancels the route through OnRoute.CancelAsync behind a wait overlay and handles the
        /// result on the UI thread.
        /// </summary>
        private void Stop()
        {
            this.log.Trace("Stop()");

            Hud.ShowPleaseWait(this.Activity);

            OnRoute.CancelAsync().ContinueWith(t => this.Activity.RunOnUiThread(() => {
                // On success the summary replaces this fragment without adding a back-stack entry.
                Hud.Hide(this.Activity);
                if (t.Result.Success)
                {
                    // Set last known location to null
                    LocationListener.LastKnownLocation = null;

                    // Go to summary
                    this.Activity.SupportFragmentManager.BeginTransaction()
                        .Replace(Resource.Id.container_body, new OnRouteSummary())
                        .Commit();
                }
                else
                {
                    // Retry reruns Stop; cancel closes the alert and leaves the trip screen shown.
                    Alert.Create(this.Activity, Resource.String.app_internal_error_title, Resource.String.onroute_navigation_finish_failed_alert_message)
                        .PositiveButton(Resource.String.retry, (a, c) => this.Stop())
                        .NegativeButton(Resource.String.cancel)
                        .Show();
                }
            }));
        }

        /// <summary>
        /// Same flow as Stop, but calls FinishAsync; it is reached from OnRouteUpdated on arrival,
        /// and its retry reruns Finish.
        /// </summary>
        private void Finish()
        {
            this.log.Trace("Finish()");

            Hud.ShowPleaseWait(this.Activity);

            OnRoute.FinishAsync().ContinueWith(t => this.Activity.RunOnUiThread(() =>
            {
                Hud.Hide(this.Activity);
                if (t.Result.Success)
                {
                    // Set last known location to null
                    LocationListener.LastKnownLocation = null;

                    // Go to summary
                    this.Activity.SupportFragmentManager.BeginTransaction()
                        .Replace(Resource.Id.container_body, new OnRouteSummary())
                        .Commit();
                }
                else
                {
                    Alert.Create(this.Activity, Resource.String.app_internal_error_title, Resource.String.onroute_navigation_finish_failed_alert_message)
                        .PositiveButton(Resource.String.retry, (a, c) => this.Finish())
                        .NegativeButton(Resource.String.cancel)
                        .Show();
                }
            }));
        }

        
        /// <summary>
        /// Lists the other trajects of the current route as alternatives. RefreshList rebuilds the
        /// list from CurrentRoute.Trajects, leaving out the current traject (matched by Id) and any
        /// with ShowInList false, then notifies the ListView.
        /// </summary>
        class ListAdapter : BaseAdapter
        {
            OnRouteTrip context;

            public List<MyData.Traject> trajects;

            public ListAdapter(OnRouteTrip context)
            {
                this.context = context;
                this.trajects = new List<MyData.Traject>();
                // Filled at construction, so OnRoute.CurrentRoute and CurrentTraject must already
                // be set when the fragment's view is created.
                this.RefreshList();
            }


            // FIELDS
            private Log log
            {
                get { return this.context.log; }
            }

            // METHODS
            public void RefreshList()
            {
                // Clear list
                this.trajects.Clear();
                // Add trajects (not current ones)
                this.trajects.AddRange(this.context.OnRoute.CurrentRoute.Trajects.FindAll(t => (t.Id != context.OnRoute.CurrentTraject.Id) && t.ShowInList).ToArray());
                // Update list
                NotifyDataSetChanged();
            }

            public override int Count
            {
                get { return this.trajects.Count; }
            }

            public override Java.Lang.Object GetItem(int position)
            {
                return null;
            }

            public override long GetItemId(int position)
            {
                return position;
            }

            /// <summary>
            /// Positions index the filtered list directly; there are no header rows here.
            /// </summary>
            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                MyData.Traject traject = this.trajects[position];

                OnRouteTripTraject item = OnRouteTripTraject.Load(this.context.Activity, convertView);
                item.Set(traject);
                return item;
            }
        }

        /// <summary>
        /// Keeps no copy of the messages: Count and GetView read CurrentTraject.GardevikMessages on
        /// each call, so RefreshList only needs to notify the grid.
        /// </summary>
        class MessagesAdapter : BaseAdapter
        {
            OnRouteTrip context;

            public MessagesAdapter(OnRouteTrip context) : base()
            {
                this.context = context;
            }


            // FIELDS
            private Log log
            {
                get { return this.context.log; }
            }

            private OnRoute onRoute
            {
                get { return this.context.OnRoute; }
            }


            // METHODS
            public void RefreshList()
            {
                // Notify the change
                base.NotifyDataSetChanged();
            }

            public override int Count
            {
                get { return this.onRoute.CurrentTraject.GardevikMessages.Count; }
            }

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
                MyData.GardevikMessage message = this.onRoute.CurrentTraject.GardevikMessages[position];

                OnRouteGardevikMessage item = OnRouteGardevikMessage.Load(this.context.Activity, convertView);
                // The icon is chosen from the message Type by drawable name, with a default icon
                // when no drawable matches.
                item.SetImage(GardevikMessageIcon.GetResourceFromString(this.context.Activity, message.Type));

                // Bool for showing indicator
                if (this.context.showedGardevikMessage != null && object.ReferenceEquals(this.context.showedGardevikMessage, message))
                {
                    // Reference equality marks only the exact instance shown in the detail panel;
                    // an equal copy is not marked.
                    item.SetIndicatorVisibility(true);
                }
                else
                {
                    item.SetIndicatorVisibility(false);
                }
                
                return item;
            }

            // EVENTS
            public void OnItemClick(object sender, AdapterView.ItemClickEventArgs e)
            {
                this.log.Info("OnItemClick() position: {0}", e.Position);

                // The clicked position indexes the live message list; any exception is logged and
                // the panel is left as it was.
                try
                {
                    // Get GardevikMessage
                    MyData.GardevikMessage message = this.onRoute.CurrentTraject.GardevikMessages[e.Position];

                    // Show message
                    this.context.ShowGardevikMessage(message);
                }
                catch (System.Exception ex)
                {
                    this.log.Exception(ex, "OnItemClick() Exception: {0}", ex.Message);
                }
                

            }
        }
    }
}
