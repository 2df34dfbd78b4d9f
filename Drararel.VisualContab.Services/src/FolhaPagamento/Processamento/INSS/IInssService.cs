using Drararel.VisualContab.Services.FolhaPagamento.Processamento.DTO;

namespace Drararel.VisualContab.Services.FolhaPagamento.Processamento.INSS
{
    /// <summary>
    /// Works on the payroll DTO and returns it with the INSS results set, so it is a step chained
    /// inside processing.
    /// </summary>
    public interface IInssService
    {
        /// <summary>
        /// Calcula o inss do evento
        /// </summary>
        /// <returns>Retorna um processamento de folha com os calculos de inss setado.</returns>
        ProcessamentoFolhaDTO CalcularInss(ProcessamentoFolhaDTO processamento);
    }
}
