/*
 * Builds the R2030 event (Xml_R2030) for a ReinfControle row and sends it signed in a one-event
 * batch. ObterEvento initialises TransmissaoReinfHelper with the four services and fills two parts
 * of EventoAssociacaoDesportivaRecebidos from the row: the rectifiable event identification and
 * the employer identification. The employer identification is looked up by the row's Empresa and
 * Periodo. Processar builds the event through ObterEvento, sets its Id, fetches the certificate
 * and leaves signing and posting to the inherited ObterXmlAssinado and Transmitir.
 */
using Drararel.VisualContab.DomainModel.Reinf.R2030;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Sped.Reinf.Interfaces;
using Drararel.VisualContab.DomainModel.Reinf.Controle;
using Drararel.VisualContab.Services.EscritaFiscal;

namespace Drararel.VisualContab.Services.Sped.Reinf.Transmissao.Eventos
{
    public class TransmissaoR2030 : GenericTransmissaoReinf<Xml_R2030>, ITransmissaoReinf
    {
        /// <summary>
        /// Kept only for TransmissaoReinfHelper.Init in ObterEvento; reinfService also goes to the
        /// base class for saving.
        /// </summary>
        private readonly IGeralService geralService;
        private readonly IEscritaFiscalService escritaService;
        private readonly IReinfService reinfService;
        private readonly IFolhaPagamentoService folhaService;

        public TransmissaoR2030(IEscritaFiscalService escritaService, IGeralService geralService, IReinfService reinfService, IFolhaPagamentoService folhaService) : base(reinfService)
        {
            this.reinfService = reinfService;
            this.geralService = geralService;
            this.escritaService = escritaService;
            this.folhaService = folhaService;
        }

        public T ObterEvento<T>(ReinfControle reinfControle)
        {
            TransmissaoReinfHelper.Init(this.escritaService, this.geralService, this.reinfService, this.folhaService);
            Xml_R2030 xmlR2030 = new Xml_R2030();

            // The association variants of the helper calls are used here, and the employer
            // identification also receives the row's Periodo, unlike R1000, R2010 and R2020.
            xmlR2030.EventoAssociacaoDesportivaRecebidos.IdentificacaoEventoRetificavel = TransmissaoReinfHelper.ObterIdentificacaoEventoRetificavelAssociacao(reinfControle);
            xmlR2030.EventoAssociacaoDesportivaRecebidos.IdentificacaoEmpregador = TransmissaoReinfHelper.ObterIdentificacaoContribuinteAssociacaoRecebido(reinfControle.Empresa, reinfControle.Periodo);
            // Processar passes T = Xml_R2030, so Convert.ChangeType returns this same object.
            return (T)System.Convert.ChangeType(xmlR2030, typeof(T));
        }

        public void Processar(ReinfControle reinfControle)
        {
            Xml_R2030 xmlR2030 = this.ObterEvento<Xml_R2030>(reinfControle);
            DomainModel.Reinf.Lote lote = new DomainModel.Reinf.Lote();
            lote.LoteEventos = new DomainModel.Reinf.LoteEventos { IdentificacaoContribuinte = TransmissaoReinfHelper.ObterIdentificacaoTransmissor(reinfControle.Empresa) };
            // Set between building and signing, because ObterXmlAssinado signs with this Id as
            // reference and copies it onto the batch event.
            xmlR2030.EventoAssociacaoDesportivaRecebidos.Id = TransmissaoReinfHelper.ObterId(reinfControle, false);

            DomainModel.Geral.Certificado certificado = TransmissaoReinfHelper.ObterCertificado(reinfControle.Empresa);
            this.Transmitir(ObterXmlAssinado(lote, xmlR2030.EventoAssociacaoDesportivaRecebidos.Id, xmlR2030, certificado), reinfControle, certificado);
        }
    }
}
