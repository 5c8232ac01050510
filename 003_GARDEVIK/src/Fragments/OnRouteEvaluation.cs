/*
 * Shows the trip evaluation as one list in which each question row is followed by rows for its
 * answer options, and sends the chosen answers when the user taps next or skip. The nested adapter
 * turns OnRoute.Evaluation.Questions into row positions once, when it is constructed. Clicks on
 * answer rows write SelectedAnswerIndex back into the question objects, and SendAnswers later
 * sends those objects. On success the hosting activity finishes; on failure a retry alert sends
 * again with the same skip flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using GARDEVIK.ListItems;
using GARDEVIK.MyData;
using Button = Android.Widget.Button;

namespace GARDEVIK.Fragments
{
    public class OnRouteEvaluation : OnRouteBase
    {
        private const string TAG = "Fragments.OnROuteEvaluation";
        readonly Log log;

        // Views
        ListView listView;
        Button btnSkip;
        Button btnNext;

        // Adapters
        ListAdapter listAdapter;

        public OnRouteEvaluation() : base()
        {
            this.log = new Log(TAG);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this.SetTitle("Trip Evaluatie");
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.OnRouteEvaluation, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Get refs to controls
            this.listView = view.FindViewById<ListView>(Resource.Id.listView);
            this.btnSkip = view.FindViewById<Button>(Resource.Id.btnSkip);
            this.btnNext = view.FindViewById<Button>(Resource.Id.btnNext);

            // Listview
            this.listView.Adapter = this.listAdapter = new ListAdapter(this);
            // EVENTS
            this.listView.ItemClick += listAdapter.OnListItemClick;

            // Setup events
            this.btnSkip.Click += (a, b) =>
            {
                // Skip and next share one send path; the only difference is the flag passed on to
                // SendAnswersAsync.
                this.SendAnswers(true);
            };

            this.btnNext.Click += (a, b) =>
            {
                this.SendAnswers(false);
            };
        }

        /// <summary>
        /// Restores this screen's title on back-stack changes; the other fragments of this flow set
        /// their own titles in OnCreate.
        /// </summary>
        public override void OnBackStackChanged()
        {
            // Set title
            this.SetTitle("Trip Evaluatie");
        }

        /// <summary>
        /// Shows a wait overlay, sends asynchronously and handles the result in a continuation
        /// marshalled back to the UI thread, because the continuation may run on a worker thread
        /// while Hud, Alert and Finish touch the UI. The overlay is hidden before either outcome,
        /// so a retry can show it again.
        /// </summary>
        private void SendAnswers(bool skipped)
        {
            Hud.ShowPleaseWait(this.Activity);

            OnRoute.Evaluation.SendAnswersAsync(skipped).ContinueWith(t => Activity.RunOnUiThread(() => 
                {
                    Hud.Hide(this.Activity);
                    if (t.Result.Success)
                    {
                        // Go back to activity, after sending our answers
                        this.Activity.Finish();
                    }
                    else
                    {
                        // Retry calls SendAnswers again with the same skipped value; cancel only
                        // closes the alert and leaves the user on this screen.
                        Alert.Create(this.Activity, Resource.String.app_internal_error_title, Resource.String.onroute_evaluation_send_failed_errormessage)
                            .PositiveButton(Resource.String.retry, (a, c) => this.SendAnswers(skipped))
                            .NegativeButton(Resource.String.cancel)
                            .Show();
                    }
                }));
        }




        /// <summary>
        /// Maps list positions to questions and answers without building a row list: rowQuestions
        /// holds the position of each question row, and every position between two question rows is
        /// an answer of the earlier one.
        /// </summary>
        class ListAdapter : BaseAdapter
        {
            OnRouteEvaluation context;

            /// <summary>
            /// Ascending positions of the question rows; entry i belongs to questions[i].
            /// </summary>
            List<int> rowQuestions;
            /// <summary>
            /// Total rows, counting one per question plus one per answer option.
            /// </summary>
            int rowCount;

            public ListAdapter(OnRouteEvaluation context)
            {
                this.context = context;
                this.rowQuestions = new List<int>();
                this.InitSource();
            }

            /// <summary>
            /// Reads the live list from the fragment's OnRoute on every access; InitSource iterates
            /// it at construction, so OnRoute.Evaluation must already be set by then.
            /// </summary>
            private List<RouteEvaluationQuestion> questions
            {
                get { return this.context.OnRoute.Evaluation.Questions; }
            }


            /// <summary>
            /// Computes the row layout once, and Count stays fixed afterwards; NotifyDataSetChanged
            /// only re-renders rows. Example: questions with 2 and 3 answer options give
            /// rowQuestions [0, 3] and rowCount 7.
            /// </summary>
            private void InitSource()
            {
                // Init counting
                rowCount = 0;
                rowQuestions.Clear();

                // Iterate through Questions
                foreach (RouteEvaluationQuestion question in this.questions)
                {
                    // Add position of question to list
                    rowQuestions.Add(rowCount);
                    rowCount++;
                    // Add answer to rowCount
                    rowCount += question.AnswerOptions.Count;
                }
            }


            public override int Count
            {
                get { return this.rowCount; }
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
                // Check if location is question
                if (rowQuestions.Contains(position))
                {
                    // The index of the requested row
                    int rowIndex = this.rowQuestions.IndexOf(position);
                    // Get question
                    RouteEvaluationQuestion question = this.questions[rowIndex];
                    
                    // Init question item
                    EvaluationQuestion item = EvaluationQuestion.Load(this.context.Activity, convertView);
                    item.SetText(question.Text);
                    return item;
                }
                else
                {
                    // Get question row index from last known rowQuestions
                    int headerRowIndex = this.rowQuestions.FindLast(h => position > h);
                    // The matching question index
                    int questionIndex = this.rowQuestions.IndexOf(headerRowIndex);
                    // Index of the requested answer
                    int answerIndex = position - headerRowIndex - 1;

                    // Get the answer
                    string answer = this.questions[questionIndex].AnswerOptions[answerIndex];


                    // Init answer item
                    EvaluationAnswer item = EvaluationAnswer.Load(this.context.Activity, convertView);
                    // Worked example with rowQuestions [0, 3]: position 5 finds header 3 via
                    // FindLast, question index 1 and answer index 5 - 3 - 1 = 1, which is the
                    // second option of the second question. The radio image is on only when that
                    // index equals the stored selection.
                    item.Set(answer, this.questions[questionIndex].SelectedAnswerIndex.Equals(answerIndex));
                    return item;
                }
            }

            // EVENTS
            public void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
            {
                // Make sure it is answer
                if (rowQuestions.Contains(e.Position))
                {
                    // A click on a question row does nothing. For an answer row, the same
                    // arithmetic as in GetView finds the question and overwrites its single
                    // SelectedAnswerIndex, so each question keeps at most one selected answer.
                    // NotifyDataSetChanged then redraws every radio image.
                    return;
                }

                // Get question row index from last known rowQuestions
                int headerRowIndex = this.rowQuestions.FindLast(h => e.Position > h);
                // The matching question index
                int questionIndex = this.rowQuestions.IndexOf(headerRowIndex);
                // Index of the clicked answer
                int answerIndex = e.Position - headerRowIndex - 1;

                // Update answer
                this.questions[questionIndex].SelectedAnswerIndex = answerIndex;

                // update view
                this.NotifyDataSetChanged();
            }
        }
    }
}
