using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;

namespace Drararel.Framework.Core.Convert
{
    /// <summary>
    /// Tolerant conversions: a null, empty or unreadable value gives the default instead of an
    /// exception. Text is read with the invariant culture first, then with pt-BR.
    /// </summary>
    public static class ConvertUtils
    {
        private static readonly CultureInfo PtBr = new CultureInfo("pt-BR");

        private static bool TryDecimal(object value, out decimal result)
        {
            result = 0;
            if (value == null || value is DBNull) return false;
            if (value is bool b) { result = b ? 1 : 0; return true; }
            if (value is IConvertible && !(value is string))
            {
                try { result = global::System.Convert.ToDecimal(value, CultureInfo.InvariantCulture); return true; }
                catch (Exception) { return false; }
            }
            var text = value.ToString().Trim();
            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out result)
                || decimal.TryParse(text, NumberStyles.Number, PtBr, out result);
        }

        public static int ToInt32(object value, int valorPadrao = 0)
        {
            return TryDecimal(value, out var d) && d >= int.MinValue && d <= int.MaxValue ? (int)d : valorPadrao;
        }

        public static short ToInt16(object value, short valorPadrao = 0)
        {
            return TryDecimal(value, out var d) && d >= short.MinValue && d <= short.MaxValue ? (short)d : valorPadrao;
        }

        public static long ToInt64(object value, long valorPadrao = 0)
        {
            return TryDecimal(value, out var d) && d >= long.MinValue && d <= long.MaxValue ? (long)d : valorPadrao;
        }

        public static double ToDouble(object value, double valorPadrao = 0)
        {
            return TryDecimal(value, out var d) ? (double)d : valorPadrao;
        }

        /// <summary>Rounds to two decimal places (half away from zero); unreadable values give 0.</summary>
        public static decimal ToDecimal_2Casas(object value)
        {
            return TryDecimal(value, out var d) ? Math.Round(d, 2, MidpointRounding.AwayFromZero) : 0m;
        }

        /// <summary>True for true, non-zero numbers and the texts "S", "SIM", "TRUE", "1".</summary>
        public static bool ToBoolean(object value, bool valorPadrao = false)
        {
            if (value == null || value is DBNull) return valorPadrao;
            if (value is bool b) return b;
            var text = value.ToString().Trim().ToUpperInvariant();
            if (text == "S" || text == "SIM" || text == "TRUE" || text == "T") return true;
            if (text == "N" || text == "NAO" || text == "NÃO" || text == "FALSE" || text == "F") return false;
            return TryDecimal(value, out var d) ? d != 0 : valorPadrao;
        }

        public static string ToString(object value, string valorPadrao = "")
        {
            return value == null || value is DBNull ? valorPadrao : value.ToString();
        }

        /// <summary>
        /// Maps the system's inscription type (1 CNPJ, 2 CEI, 3 CPF, 4 CNO) to eSocial table 05
        /// (1 CNPJ, 2 CPF, 3 CEI/CAEPF, 4 CNO).
        /// </summary>
        public static int ToTipoInscricaoESocial(int tipoInscricaoId)
        {
            switch (tipoInscricaoId)
            {
                case 2: return 3;
                case 3: return 2;
                default: return tipoInscricaoId;
            }
        }

        /// <summary>
        /// Inscription type of an establishment: a CNPJ stays 1, a CNO 4, and the other types
        /// (CEI, CPF) are identified by CAEPF, 3.
        /// </summary>
        public static int ToTipoInscricaoESocialEstabelecimento(int tipoInscricaoId)
        {
            switch (tipoInscricaoId)
            {
                case 2:
                case 3: return 3;
                default: return tipoInscricaoId;
            }
        }

        /// <summary>The date, or DateTime.MinValue when there is none.</summary>
        public static DateTime ToDateTime(this DateTime? value)
        {
            return value ?? DateTime.MinValue;
        }

        /// <summary>One column per public property of T, one row per item, nulls as DBNull.</summary>
        public static DataTable ToDataTable<T>(this IList<T> items, string nome)
        {
            var table = new DataTable(nome);
            var props = TypeDescriptor.GetProperties(typeof(T));
            foreach (PropertyDescriptor prop in props)
                table.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
            foreach (var item in items)
            {
                var row = table.NewRow();
                foreach (PropertyDescriptor prop in props)
                    row[prop.Name] = prop.GetValue(item) ?? DBNull.Value;
                table.Rows.Add(row);
            }
            return table;
        }
    }
}
