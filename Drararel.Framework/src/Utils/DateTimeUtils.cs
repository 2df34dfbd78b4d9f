using System;

namespace Drararel.Framework.Utils
{
    public static class DateTimeUtils
    {
        /// <summary>
        /// Both DateTime.MinValue and DateTime.MaxValue count as empty; any other value is set.
        /// </summary>
        public static bool IsNullOrEmpty (DateTime data)
        {
            if (data > DateTime.MinValue &&
                data < DateTime.MaxValue)
                return false;

            return true;                                    
        }
    }
}
