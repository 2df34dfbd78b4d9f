/*
 * A validation attribute for one property. A null, empty or non-string value passes, and any other
 * string is accepted only when Validacao.ValidarCnpj returns true for it.
 */
using Drararel.Framework.Core.Utils;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.ExceptionServices;

namespace Drararel.Framework.Core.Extender
{
    [AttributeUsage(AttributeTargets.Property,
        AllowMultiple = false, Inherited = false)]
    public class CustomValidationCNPJAttribute : ValidationAttribute
    {
        public override bool IsValid(object value)
        {

            // In case of optional fields, only validate if data is entered.
            string _value = value as string;
            // Starts true so that skipped input counts as valid.
            bool _isValid = true;

            if (!String.IsNullOrEmpty(_value))
            {
                _isValid = Validacao.ValidarCnpj(value.ToString());
            }

            return _isValid;
        }
    }
}
