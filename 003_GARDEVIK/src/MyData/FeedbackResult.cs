/*
 * Holds the outcome of Feedback.SendAsync: whether it succeeded and, if not, why.
 */
namespace GARDEVIK.MyData
{
    public class FeedbackResult
    {
        public FeedbackResult()
        {
        }

        public bool Success { get; set; }

        public string ErrorMessage { get; set; }

    }
}
