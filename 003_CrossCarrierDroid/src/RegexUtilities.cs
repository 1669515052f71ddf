using System.Text.RegularExpressions;

namespace CrossCarrier.Droid
{
    public static class RegexUtilities
    {
        // name@domain.tld: no spaces, one @, a dot in the domain.
        public static bool emailIsValid(string email)
        {
            return !string.IsNullOrWhiteSpace(email) && Regex.IsMatch(email.Trim(), @"^[^@\s]+@[^@\s]+\.[A-Za-z]{2,}$");
        }
    }
}
