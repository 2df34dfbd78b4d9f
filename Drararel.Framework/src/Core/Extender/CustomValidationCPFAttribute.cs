/*
 * A validation attribute for one property that passes null, empty or non-string values and
 * otherwise returns the result of Validacao.ValidarCpf.
 */
using Drararel.Framework.Core.Utils;
using System;
using System.ComponentModel.DataAnnotations;

namespace Drararel.Framework.Core.Extender
{
    [AttributeUsage(AttributeTargets.Property,
        AllowMultiple = false, Inherited = false)]
    public class CustomValidationCPFAttribute : ValidationAttribute
    {
        public override bool IsValid(object value)
        {

            // In case of optional fields, only validate if data is entered.
            string _value = value as string;
            // Defaults to valid so that absent input is not reported as an error.
            bool _isValid = true;

            if (!String.IsNullOrEmpty(_value))
            {
                _isValid = Validacao.ValidarCpf(value.ToString());
            }

            return _isValid;
        }
    }
}
