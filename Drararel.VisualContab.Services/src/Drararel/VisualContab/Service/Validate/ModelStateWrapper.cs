using Microsoft.AspNetCore.Mvc.ModelBinding;

namespace Drararel.VisualContab.Service.Validate
{
    /// <summary>
    /// IValidationDictionary over an MVC ModelStateDictionary: the errors a service adds land in
    /// that dictionary under their field key, and IsValid is the dictionary's own validity.
    /// </summary>
    public class ModelStateWrapper : IValidationDictionary
    {
        private readonly ModelStateDictionary modelState;

        public ModelStateWrapper(ModelStateDictionary modelState)
        {
            this.modelState = modelState;
        }

        public ModelStateDictionary ModelState => modelState;

        public void AddError(string key, string errorMessage)
        {
            modelState.AddModelError(key, errorMessage);
        }

        public bool IsValid => modelState.IsValid;
    }
}
