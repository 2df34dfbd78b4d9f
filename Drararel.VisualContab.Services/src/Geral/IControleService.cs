/*
 * Contract exposing the control record, the parameter record, and a bool database check.
 */
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.Service.Validate;

namespace Drararel.VisualContab.Services.Geral;

public interface IControleService
{
    Controle GetControle();

    bool ChecaBanco();

    Parametro GetParametro();
}
