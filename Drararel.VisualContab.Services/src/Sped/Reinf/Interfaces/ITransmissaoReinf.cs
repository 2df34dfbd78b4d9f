using Drararel.VisualContab.DomainModel.Reinf.Controle;

namespace Drararel.VisualContab.Services.Sped.Reinf.Interfaces
{
    /// <summary>
    /// Entry point for Reinf transmission. It resolves the event class for a control record and
    /// runs its sending routine.
    /// </summary>
    public interface ITransmissaoReinf
    {
        /// <summary>
        /// Selecionado o evento, chama a rotina para transmissão
        /// </summary>
        /// <param name="reinfControle"></param>
        void Processar(ReinfControle reinfControle);
        /// <summary>
        /// Obtem a instancia da classe de evento.
        /// Se a chave for diferente de nulo, busca o evento selecionado.
        /// Senão cria uma nova instancia.
        /// </summary>
        /// <param name="reinfControle"></param>
        T ObterEvento<T>(ReinfControle reinfControle);
    }
}
