/*
 * Carries the outcome of a push-token registration: success, error text and registration-state
 * flags.
 */
namespace GARDEVIK.MyData
{
    public class DeviceResult
    {
        public DeviceResult()
        {
        }

        public bool Success { get; set;  }

        public string ErrorMessage { get; set;  }

        public bool IsRegistering { get; set;  }

        public bool IsRegisteredInCurrentSession { get; set;  }
    }
}
