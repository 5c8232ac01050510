using System;
using System.Collections.Generic;

namespace GARDEVIK.MyData
{
	/// <summary>
	/// Container class for a single route evaluation question.
	/// </summary>
	public class RouteEvaluationQuestion
	{
		const string TAG = "MyData.RouteEvaluationQuestion";
		Log log;

		/// <summary>
		/// Constructor for instantiation.
		/// </summary>
		public RouteEvaluationQuestion ()
		{
			log = new Log (TAG);
			this.AnswerOptions = new List<string> ();
			// -1 means no answer selected yet; GetAnswerText then yields an empty string.
			this.SelectedAnswerIndex = -1;
		}

		/// <summary>
		/// Contains the text of this question.
		/// </summary>
		/// <value>The text.</value>
		public string Text { get; set; }

		/// <summary>
		/// Contains the list of possible answer options.
		/// </summary>
		/// <value>The answer options.</value>
		public List<string> AnswerOptions { get; set; }

		/// <summary>
		/// Contains the zero-based index of the selected answer option.
		/// </summary>
		/// <value>The index of the selected answer.</value>
		public int SelectedAnswerIndex { get; set; }

		/// <summary>
		/// Gets the selected answer option as string.
		/// </summary>
		/// <returns>The selected answer option as string.</returns>
		public string GetAnswerText ()
		{
			// Returns an empty string for no selection (-1) or an index past the end, so the
			// caller never gets an index exception.
			if (SelectedAnswerIndex < 0)
			{
				return String.Empty;
			}
			if (SelectedAnswerIndex > AnswerOptions.Count - 1)
			{
				return String.Empty;
			}
			return AnswerOptions [SelectedAnswerIndex];
		}
	} 
}
