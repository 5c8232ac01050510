/*
 * Provides the recyclable list row for one evaluation answer: the answer text plus a radio-style
 * image that is on when the answer is selected.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using GARDEVIK.MyData;

namespace GARDEVIK.ListItems
{
    class EvaluationAnswer : LinearLayout
    {
        private const string TAG = "ListItems.EvaluationAnswer";
        readonly Log log;

        TextView lblText;
        ImageView imgView;

        public EvaluationAnswer(Activity context) : base(context)
        {
            context.LayoutInflater.Inflate(Resource.Layout.EvaluationAnswer, this);

            this.lblText = base.FindViewById<TextView>(Resource.Id.lblText);
            this.imgView = base.FindViewById<ImageView>(Resource.Id.imgView);
            
        }

        /// <summary>
        /// Reuses convertView only when it already is an EvaluationAnswer; a recycled row of
        /// another type, such as a question row from the same list, fails the cast, and a new row
        /// is inflated.
        /// </summary>
        public static EvaluationAnswer Load(Activity activity, View convertView)
        {
            var item = convertView as EvaluationAnswer;
            if (item == null)
            {
                item = new EvaluationAnswer(activity);
            }

            return item;
        }

        // METHODS
        public void Set(string text, bool state)
        {
            this.lblText.Text = text;
            // A true state shows the "on" radio image; both states set an image, so a reused row
            // never keeps a stale selection.
            this.imgView.SetImageResource(!state ? Resource.Drawable.onroute_evaluation_radio_state_off : Resource.Drawable.onroute_evaluation_radio_state_on);
        }
    }
}
