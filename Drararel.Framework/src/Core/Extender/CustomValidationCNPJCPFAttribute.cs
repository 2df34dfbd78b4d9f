/*
 * A validation attribute that accepts either a CPF or a CNPJ in one property and picks the check
 * by how many digits the string holds; null, empty and non-string values pass.
 */
using Drararel.Framework.Core.Utils;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Drararel.Framework.Core.Extender
{
    [AttributeUsage(AttributeTargets.Property,
        AllowMultiple = false, Inherited = false)]
    public class CustomValidationCNPJCPFAttribute : ValidationAttribute
    {
        public override bool IsValid(object value)
        {
            string _value = value as string;
            bool _isValid = true;

            // In case of optional fields, only validate if data is entered.
            if (!String.IsNullOrEmpty(_value) && _value.Count(char.IsDigit) <= 11)
            {
                // Only digits are counted, so formatting is ignored: "123.456.789-09" has 11
                // digits and goes to ValidarCpf, while a 14-digit value goes to ValidarCnpj.
                _isValid = Validacao.ValidarCpf(value.ToString());
            }
            else if (!String.IsNullOrEmpty(_value))
            {
                _isValid = Validacao.ValidarCnpj(value.ToString());
            }

            return _isValid;
        }
    }
}
