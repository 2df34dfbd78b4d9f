/*
 * In-memory pair of a code and a description. CodigoDescricao renders Codigo 12 and Descricao
 * "Filial" as "(12) Filial".
 */
namespace Drararel.VisualContab.DomainModel.eSocial.Controle
{
    public class ObjetoSecundario
    {
        public int Codigo { get; set; }
        public string Descricao { get; set; }

        public string CodigoDescricao => "(" + Codigo.ToString() + ") " + Descricao;
    }
}
