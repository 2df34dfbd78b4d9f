using Drararel.VisualContab.DomainModel.Geral;

namespace Drararel.VisualContab.Services.Geral
{
    /// <summary>
    /// Contract for the single office record. GetEscritorio returns the first configured office, so
    /// code that assumes more than one office will only ever see that one.
    /// </summary>
    public interface IEscritorioService
    {
        /// <summary>
        /// Recupera o primeiro escritorio configurado
        /// </summary>
        /// <returns></returns>
        Escritorio GetEscritorio();

        /// <summary>
        /// Atualiza os dados do escritório
        /// </summary>
        /// <param name="escritorio">Objeto contendo os dados da empresa</param>
        void Update(Escritorio escritorio);
    }
}
