/*
 * Checks CPF, CNPJ and CEI numbers by their check digits after dropping every non-digit, so null
 * or wrong-length input gives false. CPF and CNPJ run Digito twice, the second weight list one
 * longer so it also covers the first check digit.
 */
using System.Linq;

namespace Drararel.Framework.Core.Utils
{
    /// <summary>Check-digit validation of Brazilian registration numbers; punctuation is ignored.</summary>
    public static class Validacao
    {
        private static int Digito(string numeros, int[] pesos)
        {
            var soma = pesos.Select((peso, i) => (numeros[i] - '0') * peso).Sum();
            var resto = soma % 11;
            // Only the first pesos.Length digits are weighed. A sum of 295 leaves 295 % 11 = 9, so
            // the digit is 11 - 9 = 2; a remainder of 0 or 1 gives 0.
            return resto < 2 ? 0 : 11 - resto;
        }

        /// <summary>
        /// A number made of one repeated digit is refused before any check-digit math.
        /// </summary>
        private static bool Repetido(string numeros) => numeros.Distinct().Count() == 1;

        public static bool ValidarCpf(string cpf)
        {
            var n = cpf.SomenteNumeros();
            if (n.Length != 11 || Repetido(n)) return false;
            var d1 = Digito(n, new[] { 10, 9, 8, 7, 6, 5, 4, 3, 2 });
            var d2 = Digito(n, new[] { 11, 10, 9, 8, 7, 6, 5, 4, 3, 2 });
            return n[9] - '0' == d1 && n[10] - '0' == d2;
        }

        public static bool ValidarCnpj(this string cnpj)
        {
            var n = cnpj.SomenteNumeros();
            if (n.Length != 14 || Repetido(n)) return false;
            var d1 = Digito(n, new[] { 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 });
            var d2 = Digito(n, new[] { 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 });
            return n[12] - '0' == d1 && n[13] - '0' == d2;
        }

        /// <summary>CEI: 12 digits, weights 7,4,1,8,5,2,1,6,3,7,4; digit = (10 - (tens + units of the sum) % 10) % 10.</summary>
        public static bool ValidarCEI(string cei)
        {
            var n = cei.SomenteNumeros();
            if (n.Length != 12 || Repetido(n)) return false;
            var pesos = new[] { 7, 4, 1, 8, 5, 2, 1, 6, 3, 7, 4 };
            var soma = pesos.Select((peso, i) => (n[i] - '0') * peso).Sum();
            // Sum 123: tens 2 plus units 3 is 5, giving 10 - 5 = 5. The outer % 10 turns 10 into
            // 0, as for sum 91 (9 + 1 = 10).
            var digito = (10 - (soma / 10 % 10 + soma % 10) % 10) % 10;
            return n[11] - '0' == digito;
        }
    }
}
