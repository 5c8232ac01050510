/*
 * Shows the end-of-trip summary: traject name, total travel time and total delay, plus a button to
 * OV information that is hidden when there are no OV locations. Next opens the evaluation when one
 * with questions exists; otherwise it finishes the activity. Both follow-up screens replace the
 * body container and are put on the back stack, so back returns here.
 */
using System;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using GARDEVIK.MyData;

namespace GARDEVIK.Fragments
{
    public class OnRouteSummary : OnRouteBase
    {
        private const string TAG = "Fragments.OnRouteSummary";
        readonly Log log;

        // Views
        TextView lblTrajectName;
        TextView lblTotalTravelTimeValue;
        TextView lblTotalDelayTimeValue;
        Button btnOvInformation;
        Button btnNext;


        // PUBLIC
        public OnRouteSummary() : base()
        {
            this.log = new Log(TAG);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Shows the top bar again; the trip screen hides it.
            OnRouteActivity.SetTopBarVisibility(true);

            // Init
            this.SetTitle("Einde Trip");
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.OnRouteSummary, container, false);
        }


        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Get refs to controls
            this.lblTrajectName = view.FindViewById<TextView>(Resource.Id.lblTrajectName);
            this.lblTotalTravelTimeValue = view.FindViewById<TextView>(Resource.Id.lblTotalTravelTimeValue);
            this.lblTotalDelayTimeValue = view.FindViewById<TextView>(Resource.Id.lblTotalDelayTimeValue);
            this.btnOvInformation = view.FindViewById<Button>(Resource.Id.btnOvInformation);
            this.btnNext = view.FindViewById<Button>(Resource.Id.btnNext);

            this.lblTrajectName.Text = OnRoute.CurrentTraject.Name;
            this.lblTotalTravelTimeValue.Text = OnRoute.GetTravelTimeString();
            // The delay is shown as a plain minute count with a "min" suffix.
            this.lblTotalDelayTimeValue.Text = string.Format("{0} min", OnRoute.GetTravelDelayMinutes());
            // Gone rather than Invisible, so the hidden button takes no layout space.
            this.btnOvInformation.Visibility = OnRoute.OVLocations.Count.Equals(0) ? ViewStates.Gone : ViewStates.Visible;

            // Setup events
            this.btnOvInformation.Click += (a, b) =>
                {
                    this.log.Debug("Button OV-Information clicked");
                    this.ShowOvInformation();
                };

            this.btnNext.Click += (a, b) =>
            {
                this.log.Debug("Button Next clicked");

                // Check if evaluation is not null
                if (OnRoute.Evaluation != null && OnRoute.Evaluation.Questions.Count > 0)
                {
                    this.ShowEvaluation();
                }
                else
                {
                    this.Close();
                }
            };
        }

        public override void OnBackStackChanged()
        {
            // Set title
            this.SetTitle("Einde Trip");
        }

        // Private Methods
        private void Close()
        {
            // Close basically means 'finish activity'
            this.Activity.Finish();
        }

        /// <summary>
        /// Replace swaps out the summary's view, and the back-stack entry lets back or PopBackStack
        /// restore it.
        /// </summary>
        private void ShowEvaluation()
        {
            this.Activity.SupportFragmentManager.BeginTransaction()
                .Replace(Resource.Id.container_body, new OnRouteEvaluation())
                .AddToBackStack("onroute_evaluation")
                .Commit();
        }

        private void ShowOvInformation()
        {
            this.Activity.SupportFragmentManager.BeginTransaction()
                .Replace(Resource.Id.container_body, new OnRouteOvInformation())
                .AddToBackStack("onroute_ov_information")
                .Commit();
        }
    }
}
