/*
 * Pairs a numeric code with a description and formats the two for display.
 */
namespace Drararel.VisualContab.DomainModel.Reinf.Controle
{
    public class ObjetoSecundario
    {
        public int Codigo { get; set; }

        public string Descricao { get; set; }

        /// <summary>
        /// Read-only text built on each call; for example, Codigo 12 and Descricao "Obra" give
        /// "(12) Obra".
        /// </summary>
        public string CodigoDescricao
        {
            get { return "(" + Codigo.ToString() + ") " + Descricao; }
        }
    }
}
