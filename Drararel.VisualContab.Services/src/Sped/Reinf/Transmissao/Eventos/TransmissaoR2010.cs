/*
 * Builds the R2010 event (Xml_R2010) for one ReinfControle row and sends it signed inside a
 * single-event batch. ObterEvento initialises TransmissaoReinfHelper with the four injected
 * services, then asks it for the employer identification, the rectifiable event identification and
 * the InformacaoServicoTomado block. Processar builds the event through ObterEvento, so the helper
 * is initialised before Processar fetches the transmitter identification, event Id and
 * certificate. It then passes these to the inherited ObterXmlAssinado and Transmitir.
 */
using Drararel.VisualContab.DomainModel.Reinf.R2010;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Sped.Reinf.Interfaces;
using Drararel.VisualContab.DomainModel.Reinf.Controle;
using Drararel.VisualContab.Services.EscritaFiscal;

namespace Drararel.VisualContab.Services.Sped.Reinf.Transmissao.Eventos
{
    public class TransmissaoR2010 : GenericTransmissaoReinf<Xml_R2010>, ITransmissaoReinf
    {
        /// <summary>
        /// Stored only so ObterEvento can pass it to TransmissaoReinfHelper.Init; reinfService is
        /// also handed to the base class for saving results.
        /// </summary>
        private readonly IGeralService geralService;
        private readonly IEscritaFiscalService escritaService;
        private readonly IReinfService reinfService;
        private readonly IFolhaPagamentoService folhaService;

        public TransmissaoR2010(IEscritaFiscalService escritaService, IGeralService geralService, IReinfService reinfService, IFolhaPagamentoService folhaService) : base(reinfService)
        {
            this.reinfService = reinfService;
            this.geralService = geralService;
            this.escritaService = escritaService;
            this.folhaService = folhaService;
        }

        public T ObterEvento<T>(ReinfControle reinfControle)
        {
            TransmissaoReinfHelper.Init(this.escritaService, this.geralService, this.reinfService, this.folhaService);
            Xml_R2010 xmlR2010 = new Xml_R2010();
            xmlR2010.EventoServicoTomado.IdentificacaoEmpregador = TransmissaoReinfHelper.ObterIdentificacaoContribuinte(reinfControle.Empresa);
            xmlR2010.EventoServicoTomado.IdentificacaoEventoRetificavel = TransmissaoReinfHelper.ObterIdentificacaoEventoRetificavel(reinfControle);
            xmlR2010.EventoServicoTomado.InformacaoServicoTomado = TransmissaoReinfHelper.ObterInformacaoServicoTomado(reinfControle);
            // Processar requests T = Xml_R2010, for which Convert.ChangeType returns the built
            // object itself.
            return (T)System.Convert.ChangeType(xmlR2010, typeof(T));
        }

        public void Processar(ReinfControle reinfControle)
        {
            Xml_R2010 xmlR2010 = this.ObterEvento<Xml_R2010>(reinfControle);
            DomainModel.Reinf.Lote lote = new DomainModel.Reinf.Lote();
            lote.LoteEventos = new DomainModel.Reinf.LoteEventos { IdentificacaoContribuinte = TransmissaoReinfHelper.ObterIdentificacaoTransmissor(reinfControle.Empresa) };
            // Assigned after ObterEvento and before signing, because ObterXmlAssinado signs
            // against this Id and records it on the batch event. Moving this line after the
            // signing call would send an event without its Id.
            xmlR2010.EventoServicoTomado.Id = TransmissaoReinfHelper.ObterId(reinfControle, false);

            DomainModel.Geral.Certificado certificado = TransmissaoReinfHelper.ObterCertificado(reinfControle.Empresa);
            this.Transmitir(ObterXmlAssinado(lote, xmlR2010.EventoServicoTomado.Id, xmlR2010, certificado), reinfControle, certificado);
        }
    }
}
