/*
 * Carries a success flag and, on failure, the service's error message.
 */
namespace GARDEVIK.MyData
{
    public class TrajectResult
    {
        public TrajectResult()
        {
        }

        public bool Success { get; set; }

        public string ErrorMessage { get; set; }
    }
}
