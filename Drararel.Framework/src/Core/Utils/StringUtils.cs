using System;
using System.Globalization;
using System.Linq;

namespace Drararel.Framework.Core.Utils
{
    public static class StringUtils
    {
        /// <summary>Keeps only the digits: "12.345-678" gives "12345678"; null gives "".</summary>
        public static string SomenteNumeros(this string value)
        {
            return new string((value ?? string.Empty).Where(char.IsDigit).ToArray());
        }

        /// <summary>Substring that never runs past the end: at most length characters from inicio.</summary>
        public static string SubstringMaxLength(this string value, int inicio, int tamanho)
        {
            if (value == null) return null;
            if (inicio >= value.Length) return string.Empty;
            return value.Substring(inicio, Math.Min(tamanho, value.Length - inicio));
        }

        public static string ReplaceFirst(this string value, string procurar, string substituir)
        {
            var pos = value.IndexOf(procurar, StringComparison.Ordinal);
            return pos < 0 ? value : value.Substring(0, pos) + substituir + value.Substring(pos + procurar.Length);
        }

        public static string ToStringSN(this bool value) => value ? "S" : "N";

        public static string ToStringSN(this bool? value) => value == true ? "S" : "N";

        /// <summary>Flag stored as an int: 1 gives "S", anything else "N".</summary>
        public static string ToStringSN(this int value) => value == 1 ? "S" : "N";

        /// <summary>
        /// Formats a number with the given format ("00" gives "05" for 5); a null or empty value
        /// gives valorPadrao.
        /// </summary>
        public static string ToStringOrEmpty(this object value, string formato, string valorPadrao = "")
        {
            if (value == null || string.IsNullOrEmpty(value.ToString())) return valorPadrao;
            if (value is IFormattable formattable) return formattable.ToString(formato, CultureInfo.InvariantCulture);
            return long.TryParse(value.ToString(), out var numero) ? numero.ToString(formato, CultureInfo.InvariantCulture) : value.ToString();
        }
    }
}
