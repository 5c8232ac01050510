/*
 * Holds the outcome of a camera-list load: a success flag and a message.
 */
namespace GARDEVIK
{
    public class CameraResult
    {
        public CameraResult()
        {
        }

        public bool Success { get; set;  }

        public string ErrorMessage { get; set;  }
    }
}
