using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using System;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public partial class TransmissaoHelper
    {
        /// <summary>
        /// Remuneration of casual non-port workers for S-1270. The system keeps no record of such
        /// workers or their pay, so there is nothing to build the group from.
        /// </summary>
        public static RemuneracaoAvulsoNaoPortuario ObterRemuneracaoAvulso(ESocialControle eSocialControle)
        {
            throw new NotSupportedException("S-1270: não há registro de remuneração de trabalhadores avulsos não portuários.");
        }
    }
}
