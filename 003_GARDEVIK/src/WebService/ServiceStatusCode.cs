using System;

namespace GARDEVIK.WebService
{
    /// <summary>
    /// Service status code as returned in the json result of a web method.
    /// ServiceStatusCode.ERROR or OK or not defined (-> Unknown state)
    /// </summary>
    public enum ServiceStatusCode
    {
        /// <summary>
        /// OK = 0 makes it the default value of an unset ServiceStatusCode.
        /// </summary>
        [System.ComponentModel.Description("OK")]
        OK = 0,

        [System.ComponentModel.Description("ERROR")]
        Error,

        [System.ComponentModel.Description("Unknown")]
        Unknown,

        [System.ComponentModel.Description("REGISTER")]
        Register
    }

    public static class ServiceStatusCodeExtension
    {
        /// <summary>
        /// Matching is case-insensitive after ToUpper. Null, empty or whitespace input gives
        /// Unknown, as does any unrecognised text. Surrounding spaces are not trimmed, so " OK" is
        /// Unknown.
        /// </summary>
        public static ServiceStatusCode ParseServiceStatusCode(this string stringValue)
        {
            if (string.IsNullOrWhiteSpace(stringValue))
                return ServiceStatusCode.Unknown;

            switch (stringValue.ToUpper())
            {
                case "OK": 
                    return ServiceStatusCode.OK;
                case "ERROR":
                    return ServiceStatusCode.Error;
                case "REGISTER":
                    return ServiceStatusCode.Register;
            }

            return ServiceStatusCode.Unknown;
        }
    }
}
