/*
 * String helpers that take characters from either end or trim zeros. TakeFromEnd reverses the
 * string, takes the first count characters and reverses back, so "12345".TakeFromEnd(2) gives
 * "45".
 */
using System;
using System.Linq;

namespace Drararel.Framework.Core.Extender
{
    public static class StringExtender
    {
        public static String TakeFromEnd(this String value, Int32 count)
        {
            return value.ReverseString().TakeString(count).ReverseString();
        }

        public static String TakeFromStart(this String value, Int32 count)
        {
            return value.TakeString(count);
        }

        public static String ReverseString(this String value)
        {
            // A null value is treated as empty, so ReverseString, TakeFromStart and TakeFromEnd
            // return "" for null.
            return new String((value ?? String.Empty).Reverse().ToArray());
        }

        private static String TakeString(this String value, Int32 count)
        {
            // Take stops at the end of the string, so a count larger than the length returns the
            // whole string, and a count of zero or less returns "".
            return new String((value ?? String.Empty).Take(count).ToArray());
        }

        public static String RemoveZerosFromStart(this String value)
        {
            // Removes every leading '0': "00120" becomes "120", and "000" becomes "".
            return value.TrimStart('0');
        }

        public static String RemoveZerosFromEnd(this String value)
        {
            return value.TrimEnd('0');
        }
		
		 public static String Criptografa(this String value)
        {
            string cripto_senha = "";
            string x = value;
            for (int c = 0; c < x.Length; c++)
            {
                int y = x[c];
                cripto_senha += (char)(23 ^ y);
            }

            return cripto_senha;
        }
        
    }
}
