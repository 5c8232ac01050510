/*
 * Checks an email address in two steps. First, the text after the first '@' is converted from
 * Unicode to its ASCII (IDN) form. Then the whole address is matched against a fixed pattern. Both
 * regex calls have time limits, and a timeout counts as invalid. A static flag carries a failed
 * conversion from DomainMapper back to IsValidAddress.
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;

namespace GARDEVIK
{
 public class EmailValidator
    {
        private const String strRegex = @"^(?(" + "\")(" + "\"[^\"]+?\"@)|" + @"(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))" + 
             @"(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|" + @"(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9]{2,24}))$";

        private static bool _invalidEmail = false;


        public EmailValidator()
        {
        }

        // this is a timeout-specced version
        public static bool IsValidAddress(string strIn)
        {
            // Reset on every call, because the flag is static and DomainMapper only ever sets it
            // to true.
            _invalidEmail = false;
            if (String.IsNullOrEmpty(strIn))
                return false;
            try
            {
                strIn = Regex.Replace(strIn, @"(@)(.+)$", DomainMapper, RegexOptions.None, TimeSpan.FromMilliseconds(200));
            }
            catch (RegexMatchTimeoutException)
            {
                return false;
            }
            if (_invalidEmail)
                return false;
            try
            {
                return Regex.IsMatch(strIn, strRegex, RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(250));
            }
            catch (RegexMatchTimeoutException)
            {
                return false;
            }
        }

        private static string DomainMapper(Match match)
        {
            IdnMapping idn = new IdnMapping();
            string domainName= match.Groups[2].Value;

            try
            {
                domainName= idn.GetAscii(domainName);
            }
            catch (ArgumentException)
            {
                // The domain is returned unchanged, but the flag makes IsValidAddress return false
                // without running the pattern.
                _invalidEmail = true;
            }
            return match.Groups[1].Value + domainName;
        }
    }
}
