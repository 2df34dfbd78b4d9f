/*
 * Builds the Xml_R4099 event and sends it signed. EventoFechamento gets the period identification,
 * the contributor identification, the responsible identification from the company and data from
 * ObterInformacaoFechamentoR4099, a different helper from the ObterInformacaoFechamento called by
 * the R2099 class. Processar then adds a transmitter-identified batch, sets the Id with true,
 * signs with the company certificate and transmits.
 */
using Drararel.VisualContab.Domain.Geral.Enums;
using Drararel.VisualContab.Domain.Reinf.R4099;
using Drararel.VisualContab.DomainModel.CI;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DomainModel.Geral.Enums;
using Drararel.VisualContab.DomainModel.Reinf.Controle;
using Drararel.VisualContab.Services.EscritaFiscal;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Sped.Reinf.Interfaces;
using System;

namespace Drararel.VisualContab.Services.Sped.Reinf.Transmissao.Eventos
{
    public class TransmissaoR4099 : GenericTransmissaoReinf<Xml_R4099>, ITransmissaoReinf
    {
        /// <summary>
        /// Only passed to TransmissaoReinfHelper.Init; reinfService also goes to the base
        /// constructor.
        /// </summary>
        private readonly IGeralService geralService;
        private readonly IEscritaFiscalService escritaService;
        private readonly IReinfService reinfService;
        private readonly IFolhaPagamentoService folhaService;

        public TransmissaoR4099(IEscritaFiscalService escritaService, IGeralService geralService, IReinfService reinfService, IFolhaPagamentoService folhaService) : base(reinfService)
        {
            this.reinfService = reinfService;
            this.geralService = geralService;
            this.escritaService = escritaService;
            this.folhaService = folhaService;
        }

        public T ObterEvento<T>(ReinfControle reinfControle)
        {
            TransmissaoReinfHelper.Init(escritaService, geralService, reinfService, folhaService);

            var evento = new Xml_R4099();

            // Uses the period identification instead of the rectifiable-event identification that
            // the R4010 to R4080 classes set.
            evento.EventoFechamento.IdentificacaoEvento = TransmissaoReinfHelper.ObterIdentificacaoEventoPeriodo(reinfControle);
            evento.EventoFechamento.IdentificacaoContribuinte = TransmissaoReinfHelper.ObterIdentificacaoContribuinte(reinfControle.Empresa);
            evento.EventoFechamento.IdentificacaoResponsavelInformacao = TransmissaoReinfHelper.ObterResponsavel(reinfControle.Empresa);
            evento.EventoFechamento.InformacaoFechamento = TransmissaoReinfHelper.ObterInformacaoFechamentoR4099(reinfControle);

            return (T)Convert.ChangeType(evento, typeof(T));
        }

        public void Processar(ReinfControle reinfControle)
        {
            var evento = ObterEvento<Xml_R4099>(reinfControle);

            var lote = new DomainModel.Reinf.Lote();
            lote.LoteEventos = new DomainModel.Reinf.LoteEventos();
            lote.LoteEventos.IdentificacaoContribuinte = TransmissaoReinfHelper.ObterIdentificacaoTransmissor(reinfControle.Empresa);

            // True, as in the other R4010 to R4099 classes; set before ObterXmlAssinado, which
            // takes this Id with the event.
            evento.EventoFechamento.Id = TransmissaoReinfHelper.ObterId(reinfControle, true);

            var certificado = TransmissaoReinfHelper.ObterCertificado(reinfControle.Empresa);

            var xml = ObterXmlAssinado(lote, evento.EventoFechamento.Id, evento, certificado);

            // The certificate that signed the XML is passed again to Transmitir.
            Transmitir(xml, reinfControle, certificado);
        }
    }
}
