using System;
using System.Text.RegularExpressions;

namespace Drararel.Framework.Utils
{
    /// <summary>
    /// Converte um número (int ou decimal) para a string com sua respectiva 
    /// representação por extenso, em Português ou Espanhol.
    /// </summary>
    public static class NumeroExtensoUtils
    {
        /// <summary>
        /// Idiomas disponíveis para tradução.
        /// </summary>
        public enum Idioma
        {
            /// <summary>
            /// Português.
            /// </summary>
            Portugues = 0,
            /// <summary>
            /// Espanhol.
            /// </summary>
            Espanhol = 1,
        }

        /// <summary>
        /// Shared by every call. The public entry points set indexIdioma and all Get* helpers read
        /// it, so a helper called on its own uses the last language set.
        /// </summary>
        static Regex r;
        static int indexIdioma;

        //Matriz de unidades
        static string[,] aUnidades = new string[,]{
            {"", "um ",      "dois ",     "três ",    "quatro ", "cinco ", "seis ",  "sete ",   "oito ",  "nove "},
            {"", "un ",   "dos ", "tres ", "cuatro ", "cinco ", "seis ",  "siete ", "ocho ",  "nueve "}};        

        //Matriz de dezenas especiais
        static string[,] aDezenas = new string[,] {
            {"dez ",    "onze ",        "doze ",    "treze ",       "quatorze ",   "quinze ",      "dezesseis ",   "dezessete ",    "dezoito ",     "dezenove ",     "vinte ",   "trinta ",      "quarenta ",    "cincoenta ",   "sessenta ",    "setenta ",     "oitenta ",     "noventa "},
            {"diez ",   "once ",        "doce ",    "trece ",       "catorce ",   "quince ",      "dieciseis ",   "diecisiete ",    "dieciocho ",   "diecinueve ",   "veinte ",  "treinta ",     "cuarenta ",    "cincuenta ",   "sesenta ",     "setenta ",     "ochenta ",     "noventa "    }
        };

        //Matriz de 21 a 29
        static string[,] aDezenasEspeciais = new string[,] {
            {"vinte e um ", "vinte e dois ", "vinte e três ", "vinte e quatro ", "vinte e cinco ", "vinte e seis ", "vinte e sete ", "vinte e oito ", "vinte e nove " },
            {"veintiuno ",   "veintidós ",     "veintitrés ",    "veinticuatro ",    "veinticinco ",    "veintiséis ",    "veintisiete ",    "veintiocho ",    "veintinueve "  }
        };

        //Matriz de centenas
        static string[,] aCentenas = new string[,] {
            {"",      "cento ",     "duzentos ",    "trezentos ",   "quatrocentos ",   "quinhentos ",      "seiscentos ",    "setecentos ",    "oitocentos ",    "novecentos "},
            {"",      "ciento ",    "doscientos ",  "trescientos ",  "cuatrocientos ",  "quinientos ",      "seiscientos ",    "setecientos ",   "ochocientos ",   "novecientos "  }
        };

        /// <summary>
        /// In every table row 0 is Portuguese and row 1 is Spanish, matching the Idioma values.
        /// aAnd joins tens and units, and aComma joins the integer part to the cents.
        /// </summary>
        static string[] aAnd = new string[] { " e ", " y " };
        static string[] aComma = new string[] { " e ", " con " };
        /// <summary>
        /// aZero is used only when the integer part is 0. aCem is used only for exactly 100, since
        /// 101 to 199 take "cento"/"ciento".
        /// </summary>
        static string[] aZero = new string[] { "zero ", " cero " };
        static string[] aCem = new string[] { "cem ", "cien " };
        static string[] aMilhao = new string[] { "milhão ", " millon " };
        static string[] aMilhoes = new string[] { "milhões ", " millones " };

        /// <summary>
        /// Converte o número para sua representação
        /// extensa.
        /// </summary>
        /// <param name="numero">número a ser convertido.</param>
        /// <param name="idioma">idioma do número extenso</param>
        /// <param name="mayusculas">Verdadeiro se o valor retornado for maiúsculo.</param>
        /// <returns>Número na extenso</returns>
        public static string ConverterParaExtenso(string numero, NumeroExtensoUtils.Idioma idioma, bool mayusculas)
        {
            string result = "";
            indexIdioma = Convert.ToInt32(idioma);
            // Either '.' or ',' is read as the decimal separator, so the input must carry no digit
            // grouping.
            numero = numero.Replace(".", ",");
            if (numero.IndexOf(",") == -1)
            {
                // A whole number gets zero cents, e.g. "15" becomes "15,00", so the split below
                // yields at least two parts.
                numero += ",00";
            }
            try
            {
                // The match may sit anywhere in the text. It needs one to nine digits, a comma and
                // one or two digits, with no further digit on either side, otherwise the result is
                // empty.
                r = new Regex(@"(?<!\d)\d{1,9},\d{1,2}(?!\d)");
                if (r.Matches(numero).Count > 0)
                {
                    string centavos;
                    String[] valor = numero.Split(',');
                    valor[1] = valor[1].PadRight(2, '0');
                    centavos = ConverterParaExtenso((valor[1]), indexIdioma);
                    // A cents result of " " means zero cents, and then no joining word is written.
                    // Portuguese spells the cents, while Spanish prints the digits, e.g. "12,30"
                    // ends in "con 30/100".
                    centavos = centavos != " " ? (indexIdioma == (int)NumeroExtensoUtils.Idioma.Espanhol ? valor[1] + "/100" : centavos + "centavos") : centavos;
                    // A zero integer part is written from aZero because the helper returns " " for
                    // zero.
                    if (int.Parse(valor[0]) == 0)
                    {
                        result = aZero[indexIdioma];
                    }
                    else
                    {
                        result = ConverterParaExtenso((valor[0]), indexIdioma);
                    }
                    if (mayusculas)
                    {
                        return (result + (centavos.Equals(" ") ? "" : aComma[indexIdioma]) + centavos).ToUpper();
                    }
                    else
                    {
                        return result + (centavos.Equals(" ") ? "" : aComma[indexIdioma]) + centavos;
                    }
                }
                else
                { result = ""; return result; }
            }
            catch
            {
                // Any parse or lookup failure yields an empty string rather than an exception.
                result = "";
                return result;
            }
        }

        /// <summary>
        /// Converte o número para sua representação
        /// extensa.
        /// </summary>
        /// <param name="numero">número a ser convertido.</param>
        /// <param name="idioma">idioma do número extenso</param>       
        /// <returns>valor por extenso</returns>
        public static string ConverterParaExtenso(string numero, int idioma)
        {
            string result = "";
            indexIdioma = idioma;

            try
            {

                // Zero returns " ", the marker callers test for. The branches pick the largest
                // group by value, and failures return null.
                if (int.Parse(numero) == 0)
                {
                    result = " ";
                }
                else if (int.Parse(numero) > 999999)
                {
                    result = GetMilhao(numero);
                }
                else if (int.Parse(numero) > 999)
                {
                    result = GetMilhar(numero);
                }
                else if (int.Parse(numero) > 99)
                {
                    result = GetCentenas(numero);
                }
                else if (int.Parse(numero) > 9)
                {
                    result = GetDezenas(numero);
                }
                else
                {
                    result = GetUnidades(numero);
                }
                return result;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Obtém a unidade correspondente (ou centena, se for o caso)
        /// </summary>
        /// <param name="numero">numero a ser convertido</param>
        /// <returns>unidade e/ou centena</returns>
        public static string GetUnidades(string numero)
        {            
            // Only the last character is used, so "07" and "7" both give "sete ", and zero gives
            // "".
            String result = numero.Substring(numero.Length - 1);
            return aUnidades[indexIdioma, Int16.Parse(result)];
        }

        /// <summary>
        /// Obtém a dezena correspondente, tratando as especificidades de 10 a 19 e 20 a 29.
        /// </summary>
        /// <param name="num">número a ser convertido</param>
        /// <returns>valor da dezena por extenso</returns>
        public static string GetDezenas(string num)
        {
            int number = Int32.Parse(num);
            //Aqui trataremos dos números de 0 a 9, cuja linha de código
            //abaixo resolve satisfatoriamente.
            if (number < 10)
            {
                return GetUnidades(num);
            }
            //Aqui trataremos os números de 10 a 99, porém de maneira que os
            //números de 10 a 19 e os que possuem finais zero, sejam tratados
            //de maneira especial.
            else if (number > 19)
            {
                //Caso não seja um número de 10 a 19, trataremos da seguinte maneira:

                //Primeiro: Obtemos a unidade do número a ser formatado.
                string resultUni = GetUnidades(num);

                // An empty unit means a round ten, so the tens digit + 8 indexes aDezenas, e.g. 40
                // gives 4 + 8 = 12, "quarenta ".
                if (resultUni.Equals(""))
                {
                    //Se a unidade for vazia, quer dizer que é um número terminado em 0,
                    //sendo assim, retornará corretamente a palavra correspondente.
                    //Exemplo: 20 - vinte, 30 - trinta, 40 - quarenta.
                    return aDezenas[indexIdioma, Int32.Parse(num.Substring(0, 1)) + 8];
                }
                else
                {
                    // Only 21 to 28 come from aDezenasEspeciais, at index number - 21, e.g. 25
                    // gives 4.
                    if (number < 29)
                    {
                        //Caso esteja na casa dos 20, trataremos de maneira diferenciada,
                        //pois 20 é "vinte", 21 é "vinte e um" e assim por diante.
                        return aDezenasEspeciais[indexIdioma, (number - 21)];
                    }
                    else
                    {
                        //Se não for o número 20, então retornamos a dezena alcançada mais a
                        //unidade. Exemplo: 35 - trinta e cinco, 47 - quarenta e sete etc.
                        return aDezenas[indexIdioma, (Int32.Parse(num.Substring(0, 1)) + 8)] + aAnd[indexIdioma] + resultUni;
                    }
                }
            }
            else
            {
                //Por último, cuidaremos dos números de 10 a 19, que individualmente possuem 
                //representação de texto diferenciada, por isso, este tratamento especial.
                return aDezenas[indexIdioma, ((number - 10))];
            }
        }

        /// <summary>
        /// obtém a centena correspondente.
        /// </summary>
        /// <param name="num">número a ser convertido</param>
        /// <returns>valor da centena por extenso</returns>
        public static string GetCentenas(string num)
        {
            // Expects the three-digit form. The first digit picks aCentenas and the last two go to
            // GetDezenas, e.g. 305 gives "trezentos " + " e " + "cinco ". 200 adds no "e" because
            // "00" yields "".
            if (int.Parse(num) > 99)
            {
                if (int.Parse(num) == 100)
                {
                    return aCem[indexIdioma];
                }
                else
                {
                    string dezenas = GetDezenas(num.Substring(1));
                    return aCentenas[indexIdioma, (Int32.Parse(num.Substring(0, 1)))] +
                        (dezenas.Equals("") ? "" : aAnd[indexIdioma] + dezenas);
                }
            }
            else
            {
                // Parsing drops leading zeros, so "042" is handled as "42".
                return GetDezenas(int.Parse(num).ToString()!);
            }
        }

        /// <summary>
        /// Obtém milhares corresponde
        /// </summary>
        /// <param name="numero">milhares a ser convertido</param>
        /// <returns>milhares por extenso</returns>
        public static string GetMilhar(string numero)
        {
            //Aqui tratamos a representação de milhares na casa 
            //de 1000 (mil) a 999.000 (novecentos e noventa e nove mil).
            //Exemplo: 2.000, 29.000, 560.000 etc.
            string result = numero.Substring((numero.Length) - 3);
            // The last three digits are the units group and the rest is the thousands, e.g.
            // "25300" gives "vinte e cinco mil trezentos ".
            string result01 = numero.Substring(0, (numero.Length) - 3);

            // A zero thousands group, as in "000123" passed from GetMilhao, leaves out the word
            // "mil".
            if (int.Parse(result01) > 0)
            {
                return GetCentenas(result01) + "mil " + GetCentenas(result);
            }
            else
            {
                return GetCentenas(result);
            }
        }

        /// <summary>
        /// obtém milhões correspondente
        /// </summary>
        /// <param name="numero">numero a ser convertido</param>
        /// <returns>numero por extenso</returns>
        public static string GetMilhao(string numero)
        {
            //Aqui tratamos a representação de milhares na casa 
            //de 1000000 (hum milhão) a 999999000 (novecentos e noventa e nove milhões).
            //Exemplo: 2.000.000, 29.000.000, 560.000.000 etc.
            String result = numero.Substring((numero.Length) - 6);
            // The last six digits go to GetMilhar and the rest is the millions count.
            String result1 = (numero).Substring(0, (numero.Length) - 6);

            string resultado = "";

            // The plural is used when the count has two or more digits or exceeds
            // 1. For example, "2500000" gives "dois milhões " followed by the thousands.
            if ((result1.Length) > 1 || int.Parse(result1.ToString()) > 1)
            {
                resultado = GetCentenas(result1) + aMilhoes[indexIdioma];
            }
            else
            {
                resultado = GetUnidades(result1) + aMilhao[indexIdioma];
            }
            return resultado + GetMilhar(result);
        }
    }
}
