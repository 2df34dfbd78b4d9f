/*
 * Dispatches a ReinfControle row to the sender for its event type. Both Processar and ObterEvento
 * ask FactoryTransmissao for an ITransmissaoReinf chosen by ReinfTipoEventoId, pass it this
 * instance's four services, and forward the call to it.
 */
using Drararel.VisualContab.DomainModel.Reinf;
using Drararel.VisualContab.DomainModel.Reinf.Controle;
using Drararel.VisualContab.Services.EscritaFiscal;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Sped.Reinf.Factory;
using Drararel.VisualContab.Services.Sped.Reinf.Interfaces;

namespace Drararel.VisualContab.Services.Sped.Reinf.Transmissao
{
    public class Transmissao : GenericTransmissaoReinf<ReinfControle>, ITransmissaoReinf
    {
        private readonly IEscritaFiscalService escritaService;
        private readonly IGeralService geralService;
        private readonly IReinfService reinfService;
        private readonly IFolhaPagamentoService folhaService;

        public Transmissao(IEscritaFiscalService escritaService, IGeralService geralService, IReinfService reinfService, IFolhaPagamentoService folhaService) : base(reinfService)
        {
            this.reinfService = reinfService;
            this.escritaService = escritaService;
            this.geralService = geralService;
            this.folhaService = folhaService;
        }

        /// <summary>
        /// Building, signing, posting and saving all happen in the sender the factory returns; this
        /// method adds nothing before or after that call.
        /// </summary>
        public void Processar(ReinfControle reinfControle)
        {
            FactoryTransmissao
                .GetTransmissao(reinfControle.ReinfTipoEventoId, this.reinfService, this.escritaService, this.geralService, this.folhaService)
                .Processar(reinfControle);
        }

        /// <summary>
        /// Builds the event of the row's type through the same sender that Processar uses.
        /// </summary>
        public T ObterEvento<T>(ReinfControle reinfControle)
        {
            // T must match the Xml_ class of the sender the factory picks, because each sender
            // shown here returns its own built object converted to T.
            return FactoryTransmissao
                .GetTransmissao(reinfControle.ReinfTipoEventoId, this.reinfService, this.escritaService, this.geralService, this.folhaService)
                .ObterEvento<T>(reinfControle);
        }

    }
}
