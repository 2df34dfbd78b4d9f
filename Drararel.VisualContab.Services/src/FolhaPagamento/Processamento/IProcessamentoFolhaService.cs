/*
 * Contract for running a payroll calculation from an input DTO to an output DTO, with Validate
 * taking that same input plus an update flag, and GetErrors exposing the collected validation
 * messages.
 */
using Drararel.VisualContab.Service.Validate;
using Drararel.VisualContab.Services.FolhaPagamento.Processamento.DTO;

namespace Drararel.VisualContab.Services.FolhaPagamento.Processamento;

public interface IProcessamentoFolhaService
{
    /// <summary>
    /// Processa uma apuração de folha de pagamento
    /// </summary>
    ProcessamentoFolhaOutputDTO Processar(ProcessamentoFolhaInputDTO processamento);
    
    IValidationDictionary GetErrors();

    bool Validate(ProcessamentoFolhaInputDTO objeto, bool update);
}
