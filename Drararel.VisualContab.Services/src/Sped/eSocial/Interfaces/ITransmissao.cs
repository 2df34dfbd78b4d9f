using Drararel.VisualContab.DomainModel.eSocial.Controle;
using System.Threading.Tasks;

namespace Drararel.VisualContab.Services.Sped.eSocial.Interfaces
{
    /// <summary>
    /// Entry point for eSocial transmission. Processar is asynchronous and must be awaited so that
    /// failures propagate.
    /// </summary>
    public interface ITransmissao
    {
        /// <summary>
        /// Selecionado o evento, chama a rotina para transmissão
        /// </summary>
        /// <param name="eSocialControle"></param>
        Task Processar(ESocialControle eSocialControle);
        /// <summary>
        /// Obtem a instancia da classe de evento.
        /// Se a chave for diferente de nulo, busca o evento selecionado.
        /// Senão cria uma nova instancia.
        /// </summary>
        /// <param name="eSocialControle"></param>
        /// <returns></returns>
        T ObterEvento<T>(ESocialControle eSocialControle);

        /// <summary>
        /// Handles the response text of a send. Pass erros as true when retornoEnvio holds an
        /// error.
        /// </summary>
        void TratarRetorno(ESocialControle eSocialControle, string retornoEnvio, bool erros = false);
    }
}
