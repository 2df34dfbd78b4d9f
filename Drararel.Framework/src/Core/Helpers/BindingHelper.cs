namespace Drararel.Framework.Core.Helpers
{
    public static class BindingHelper
    {
        /// <summary>
        /// Value of a property path such as "Empresa.Nome" on the object; null when any step is
        /// null or missing.
        /// </summary>
        public static object BindProperty(object objeto, string propriedade)
        {
            foreach (var nome in propriedade.Split('.'))
            {
                if (objeto == null) return null;
                objeto = objeto.GetType().GetProperty(nome)?.GetValue(objeto, null);
            }
            return objeto;
        }
    }
}
