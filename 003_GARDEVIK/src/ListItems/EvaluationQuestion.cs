/*
 * Provides the recyclable list row that shows one evaluation question's text.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using GARDEVIK.MyData;

namespace GARDEVIK.ListItems
{
    class EvaluationQuestion : LinearLayout
    {
        private const string TAG = "ListItems.EvaluationQuestion";
        readonly Log log;

        TextView lblText;

        public EvaluationQuestion(Activity context) : base(context)
        {
            context.LayoutInflater.Inflate(Resource.Layout.EvaluationQuestion, this);

            this.lblText = base.FindViewById<TextView>(Resource.Id.lblText);
            
        }

        /// <summary>
        /// Reuses convertView only if it is an EvaluationQuestion; otherwise it inflates a new row,
        /// since the evaluation list mixes question and answer rows.
        /// </summary>
        public static EvaluationQuestion Load(Activity activity, View convertView)
        {
            var item = convertView as EvaluationQuestion;
            if (item == null)
            {
                item = new EvaluationQuestion(activity);
            }

            return item;
        }

        // METHODS
        public void SetText(string text)
        {
            this.lblText.Text = text;
        }
    }
}
