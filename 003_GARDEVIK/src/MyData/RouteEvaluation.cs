using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GARDEVIK.WebService;

namespace GARDEVIK.MyData
{
	/// <summary>
	/// Container class for route evaluation, holding questions and answers.
	/// </summary>
	public class RouteEvaluation
	{
		const string TAG = "MyData.RouteEvaluation";
		Log log;
		public Traject traject;

		/// <summary>
		/// Constructor for instantiation.
		/// </summary>
		public RouteEvaluation ()
		{
			log = new Log (TAG);
			this.Questions = new List<RouteEvaluationQuestion> ();
		}

		/// <summary>
		/// Contains list of questions and answers of this route.
		/// </summary>
		/// <value>The questions list.</value>
		public List<RouteEvaluationQuestion> Questions { get; set; }

		/// <summary>
		/// Holds a value for the id of the trip.
		/// </summary>
		/// <value>The trip id.</value>
		public int TripId { get; set; }

		/// <summary>
		/// Parses the JSON returned by the web service into a new instance.
		/// </summary>
		/// <returns>The from json.</returns>
		/// <param name="json">JSON object.</param>
		public static RouteEvaluation ParseFromJson (JToken json)
		{
			RouteEvaluation eval = new RouteEvaluation ();

			try
			{
				// Each element is one question with its answer options; a question with blank text
				// or no non-blank options is dropped.
				foreach (JToken jqa in json)
				{
					RouteEvaluationQuestion question = new RouteEvaluationQuestion ();
					question.Text = jqa.Value<string> ("vraag");

					JToken answerOptions = jqa.Value<JToken> ("opties");

					foreach (JToken jao in answerOptions)
					{
						string answerOption = jao.Value<string> ("optie");
						// Only add answer option if not empty
						if (!String.IsNullOrWhiteSpace (answerOption))
						{
							question.AnswerOptions.Add (answerOption);
						}
					}

					// Only add question and answeroptions if not empty
					if (!String.IsNullOrWhiteSpace (question.Text) && question.AnswerOptions.Count > 0)
					{
						eval.Questions.Add (question);
					}
				}
			}
			catch (Exception ex)
			{
				// A parse error keeps the questions already added, so a partial list can still be
				// returned below.
				eval.log.Exception (ex, "ParseFromJson() Exception: {0}", ex.Message);
			}

			// If there are no questions in eval there is no need to save/answer eval so null is returned
			if (eval.Questions.Count > 0)
			{
				eval.log.Info ("ParseFromJson() Parsed questions: {0}", eval.Questions.Count);
				return eval;
			}
			else
			{
				eval.log.Warning ("ParseFromJson() No evaluation questions parsed");
				// Callers get null rather than an empty evaluation, so null means there is nothing
				// to ask.
				return null;
			}
		}

		/// <summary>
		/// Constructs a JSON object from the object, which can be send the web service.
		/// </summary>
		/// <returns>The JSON object.</returns>
		/// <param name="skipped">If set to <c>true</c> skipped.</param>
		private string CreateJson (bool skipped)
		{
			JObject route = new JObject ();
			// Requires traject and traject.Route to be set before sending; otherwise this throws,
			// and SendAnswers catches it and reports failure.
			route ["id"] = traject.Route.Id;

			JObject jTraject = new JObject ();
			jTraject ["id"] = traject.Id;

			JArray evals = new JArray ();
			foreach (var qa in Questions)
			{
				JObject qajson = new JObject ();
				qajson ["vraag"] = qa.Text;
				// An unanswered question is sent with an empty answer rather than left out.
				qajson ["antwoord"] = qa.GetAnswerText ();

				evals.Add (qajson);
			}

			JObject d = new JObject ();
			d ["route"] = route;
			d ["traject"] = jTraject;
			// Skipping still posts the questions, with type "overslaan" instead of "verstuur".
			d ["type"] = skipped ? "overslaan" : "verstuur";
			d ["trip_id"] = TripId;
			d ["evaluaties"] = evals;

			JObject jobj = new JObject ();
			jobj ["gardevik"] = d;

			return jobj.ToString (Formatting.None);
		}

		/// <summary>
		/// Saves the answers to the service.
		/// </summary>
		/// <returns>The answers task.</returns>
		/// <param name="skipped">If set to <c>true</c> skipped.</param>
		public async Task<RouteEvaluationResult> SendAnswersAsync (bool skipped)
		{
			// Runs the blocking SendAnswers on a pool thread so the caller is not held during the
			// 20 second request.
			return await Task<RouteEvaluationResult>.Factory.StartNew (() => {
				return SendAnswers (skipped);
			});
		}

		/// <summary>
		/// Sends the answers to the web service.
		/// </summary>
		/// <returns>The answers.</returns>
		/// <param name="skipped">If set to <c>true</c> skipped.</param>
		public RouteEvaluationResult SendAnswers (bool skipped)
		{
			RouteEvaluationResult result = new RouteEvaluationResult ();

			try
			{
				using (var webservice = new WebService.JsonRequest (HttpMethod.Post, "evaluatie"))
				{
					string json = CreateJson (skipped);
					webservice.SetData (json, true);

					WebService.JsonRequestResult response = webservice.Send (20);

					// Success is set only when the response carries a result whose status parses
					// as OK; a missing body, missing result or an exception leaves Success false
					// with no error message.
					JToken gardevik = response.Json.Value<JToken> ("gardevik");
					if (gardevik != null)
					{
						JToken wsresult = gardevik.Value<JToken> ("result");
						if (wsresult != null)
						{
							if (wsresult.Value<string> ("status").ParseServiceStatusCode ().Equals (WebService.ServiceStatusCode.OK))
							{
								result.Success = true;
							}
							else
							{
								result.Success = false;
								result.ErrorMessage = wsresult.Value<string> ("error_message");
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				log.Exception (ex, "SaveAnswersAsync() Exception: {0}", ex.Message);
			}

			return result;
		} // SendAnswers()
	}
}
