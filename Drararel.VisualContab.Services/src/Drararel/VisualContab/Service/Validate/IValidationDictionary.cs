/*
 * Collects validation errors by key, exposes them through an ASP.NET Core ModelStateDictionary,
 * and reports IsValid.
 */
using Microsoft.AspNetCore.Mvc.ModelBinding;

namespace Drararel.VisualContab.Service.Validate
{
    public interface IValidationDictionary
    {
        ModelStateDictionary ModelState { get; }
        void AddError(string key, string errorMessage);
        bool IsValid { get; }
    }
}
