/*
 * Builds the R1000 event (Xml_R1000) for one ReinfControle row, signs it into a one-event batch
 * and sends it. ObterEvento first initialises TransmissaoReinfHelper with this instance's four
 * services. It then fills the contributor identification, event identification and contributor
 * information from the row and its Empresa. Processar calls ObterEvento before anything else, so
 * the helper is already initialised when Processar asks it for the transmitter identification, the
 * event Id and the certificate. Signing and posting are left to the inherited ObterXmlAssinado and
 * Transmitir.
 */
using System;
using Drararel.VisualContab.DomainModel.Reinf.R1000;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Sped.Reinf.Interfaces;
using Drararel.VisualContab.DomainModel.Reinf.Controle;
using Drararel.VisualContab.Services.EscritaFiscal;

namespace Drararel.VisualContab.Services.Sped.Reinf.Transmissao.Eventos
{
    public class TransmissaoR1000 : GenericTransmissaoReinf<Xml_R1000>, ITransmissaoReinf
    {
        /// <summary>
        /// These four services are kept only so ObterEvento can hand them to
        /// TransmissaoReinfHelper.Init. reinfService also goes to the base class, which uses it to
        /// store occurrences and save the row.
        /// </summary>
        private readonly IGeralService geralService;
        private readonly IEscritaFiscalService escritaService;
        private readonly IReinfService reinfService;
        private readonly IFolhaPagamentoService folhaService;

        public TransmissaoR1000(IEscritaFiscalService escritaService, IGeralService geralService, IReinfService reinfService, IFolhaPagamentoService folhaService) : base(reinfService)
        {
            this.reinfService = reinfService;
            this.geralService = geralService;
            this.escritaService = escritaService;
            this.folhaService = folhaService;
        }

        public T ObterEvento<T>(ReinfControle reinfControle)
        {
            TransmissaoReinfHelper.Init(this.escritaService, this.geralService, this.reinfService, this.folhaService);

            Xml_R1000 xmlR1000 = new Xml_R1000();
            xmlR1000.EventoInformacaoContribuinte.IdentificacaoContribuinte = TransmissaoReinfHelper.ObterIdentificacaoContribuinte(reinfControle.Empresa);
            xmlR1000.EventoInformacaoContribuinte.IdentificacaoEvento = TransmissaoReinfHelper.ObterIdentificacaoEvento(reinfControle);
            xmlR1000.EventoInformacaoContribuinte.InformacaoContribuinte = TransmissaoReinfHelper.ObterInformacaoContribuinte(reinfControle);
            // Processar asks for T = Xml_R1000, and in that case Convert.ChangeType hands back the
            // same object that was just filled.
            return (T)System.Convert.ChangeType(xmlR1000, typeof(T));
        }

        public void Processar(ReinfControle reinfControle)
        {
            Xml_R1000 xmlR1000 = this.ObterEvento<Xml_R1000>(reinfControle);
            DomainModel.Reinf.Lote lote = new DomainModel.Reinf.Lote();
            lote.LoteEventos = new DomainModel.Reinf.LoteEventos { IdentificacaoContribuinte = TransmissaoReinfHelper.ObterIdentificacaoTransmissor(reinfControle.Empresa) };
            // The Id is set only after the event is built and before signing. ObterXmlAssinado
            // uses it both as the signature reference and as the batch event's Id, so assigning it
            // later would sign XML that lacks it.
            xmlR1000.EventoInformacaoContribuinte.Id = TransmissaoReinfHelper.ObterId(reinfControle, false);

            DomainModel.Geral.Certificado certificado = TransmissaoReinfHelper.ObterCertificado(reinfControle.Empresa);
            this.Transmitir(ObterXmlAssinado(lote, xmlR1000.EventoInformacaoContribuinte.Id, xmlR1000, certificado), reinfControle, certificado);
        }
    }
}
