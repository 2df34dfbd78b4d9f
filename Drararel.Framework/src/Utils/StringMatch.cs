using System;
using System.Text.RegularExpressions;

namespace Drararel.Framework.Utils
{
    /// <summary>
    /// A value passes when it does not match SkipPattern and does match RestrictToPattern. An empty
    /// pattern disables its own test.
    /// </summary>
    public class StringMatch
    {

        public StringMatch(string restrictToPattern, string skipPattern)
        {
            this.RestrictToPattern = restrictToPattern;
            this.SkipPattern = skipPattern;
        }

        public string RestrictToPattern { get; set; }
        public string SkipPattern { get; set; }

        public bool Matches(string value)
        {

            // Figure out if we should be checking the value
            bool shouldSkip = false;
            bool shouldChecked = true;
            if (!String.IsNullOrEmpty(this.SkipPattern))
            {
                shouldSkip = Matches(value, this.SkipPattern);
            }
            if (!String.IsNullOrEmpty(this.RestrictToPattern))
            {
                shouldChecked = Matches(value, this.RestrictToPattern);
            }

            return !shouldSkip & shouldChecked;
        }

        protected bool Matches(string value, string pattern)
        {
            // Patterns are found anywhere in the value unless anchored, and case is ignored. A
            // null value throws.
            return Regex.IsMatch(value, pattern, RegexOptions.Compiled | RegexOptions.IgnoreCase);
        }

    }

}
