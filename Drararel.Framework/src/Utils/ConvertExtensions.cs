/*
 * Extension-method forms of the ConvertUtils conversions, callable on any value or int; each
 * passes its arguments straight through.
 */
using Drararel.Framework.Core.Convert;

namespace Drararel.Framework.Utils
{
    /// <summary>Extension forms of <see cref="ConvertUtils"/>.</summary>
    public static class ConvertExtensions
    {
        /// <summary>
        /// Unreadable or out-of-range values give valorPadrao. Fractions are cut toward zero, so
        /// "2.7" gives 2 and "-2.7" gives -2.
        /// </summary>
        public static int ToInt32(this object value, int valorPadrao = 0) => ConvertUtils.ToInt32(value, valorPadrao);

        public static double ToDouble(this object value, double valorPadrao = 0) => ConvertUtils.ToDouble(value, valorPadrao);

        public static decimal ToDecimal_2Casas(this object value) => ConvertUtils.ToDecimal_2Casas(value);

        public static bool ToBoolean(this object value, bool valorPadrao = false) => ConvertUtils.ToBoolean(value, valorPadrao);

        /// <summary>
        /// valorPadrao has no default, so a call with no arguments binds to object.ToString and
        /// never reaches this method.
        /// </summary>
        public static string ToString(this object value, string valorPadrao) => ConvertUtils.ToString(value, valorPadrao);

        public static short ToInt16(this object value, short valorPadrao = 0) => ConvertUtils.ToInt16(value, valorPadrao);

        /// <summary>
        /// Only 2 and 3 swap: CEI 2 becomes 3 and CPF 3 becomes 2. Every other id passes unchanged.
        /// </summary>
        public static int ToTipoInscricaoESocial(this int tipoInscricaoId) => ConvertUtils.ToTipoInscricaoESocial(tipoInscricaoId);

        public static int ToTipoInscricaoESocialEstabelecimento(this int tipoInscricaoId) => ConvertUtils.ToTipoInscricaoESocialEstabelecimento(tipoInscricaoId);

        /// <summary>eSocial inscription type of a service taker's inscription; 0 when it has none.</summary>
        public static int ToTipoInscricaoESocialTomador(this int? tipoInscricaoId) => tipoInscricaoId.HasValue ? ConvertUtils.ToTipoInscricaoESocial(tipoInscricaoId.Value) : 0;
    }
}
