using Drararel.VisualContab.DomainModel.Geral;
using System.Collections.Generic;

namespace Drararel.VisualContab.Services.Geral
{
    /// <summary>
    /// Contract for registration types. The overload taking tiposPermitidos narrows the list to the
    /// given type codes.
    /// </summary>
    public interface ITipoInscricaoService
    {
        /// <summary>
        /// Retorna a lista de Tipo inscrição 
        /// </summary>
        /// <returns></returns>
        List<TipoInscricao> GetListTipoInscricao();

        /// <summary>
        /// Retorna a lista de Tipo inscrição 
        /// </summary>
        /// <returns></returns>
        List<TipoInscricao> GetListTipoInscricao(int[] tiposPermitidos);
    }
}
