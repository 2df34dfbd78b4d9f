/*
 * Produces the Xml_R2060 event, whose EventoCPRB holds the employer identification, the
 * rectifiable-event identification and the InformacaoCPRB data, each obtained from
 * TransmissaoReinfHelper after Init receives the injected services. Processar builds that event,
 * pairs it with a new batch identified by the transmitter, stamps the Id, then signs with the
 * company certificate and transmits.
 */
using Drararel.VisualContab.Domain.Geral.Enums;
using Drararel.VisualContab.DomainModel.CI;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DomainModel.Geral.Enums;
using Drararel.VisualContab.DomainModel.Reinf.Controle;
using Drararel.VisualContab.DomainModel.Reinf.R2060;
using Drararel.VisualContab.Services.EscritaFiscal;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Sped.Reinf.Interfaces;
using System;

namespace Drararel.VisualContab.Services.Sped.Reinf.Transmissao.Eventos
{
    public class TransmissaoR2060 : GenericTransmissaoReinf<Xml_R2060>, ITransmissaoReinf
    {
        /// <summary>
        /// Held only so ObterEvento can pass them to TransmissaoReinfHelper.Init; reinfService is
        /// also given to the base constructor.
        /// </summary>
        private readonly IGeralService geralService;
        private readonly IEscritaFiscalService escritaService;
        private readonly IReinfService reinfService;
        private readonly IFolhaPagamentoService folhaService;

        public TransmissaoR2060(IEscritaFiscalService escritaService, IGeralService geralService, IReinfService reinfService, IFolhaPagamentoService folhaService) : base(reinfService)
        {
            this.reinfService = reinfService;
            this.geralService = geralService;
            this.escritaService = escritaService;
            this.folhaService = folhaService;
        }

        public T ObterEvento<T>(ReinfControle reinfControle)
        {
            TransmissaoReinfHelper.Init(escritaService, geralService, reinfService, folhaService);

            var evento = new Xml_R2060();

            evento.EventoCPRB.IdentificacaoEmpregador = TransmissaoReinfHelper.ObterIdentificacaoContribuinte(reinfControle.Empresa);
            evento.EventoCPRB.IdentificacaoEventoRetificavel = TransmissaoReinfHelper.ObterIdentificacaoEventoRetificavel(reinfControle);
            evento.EventoCPRB.InformacaoCPRB = TransmissaoReinfHelper.ObterInformacaoCPRB(reinfControle);

            // Processar requests T as Xml_R2060, so Convert.ChangeType returns the same object it
            // was given.
            return (T)Convert.ChangeType(evento, typeof(T));
        }

        public void Processar(ReinfControle reinfControle)
        {
            var evento = ObterEvento<Xml_R2060>(reinfControle);

            var lote = new DomainModel.Reinf.Lote();
            lote.LoteEventos = new DomainModel.Reinf.LoteEventos();
            lote.LoteEventos.IdentificacaoContribuinte = TransmissaoReinfHelper.ObterIdentificacaoTransmissor(reinfControle.Empresa);

            // False is the same second argument the R2050 to R2099 and R9000 classes pass; the Id
            // is needed now because ObterXmlAssinado takes it along with the event.
            evento.EventoCPRB.Id = TransmissaoReinfHelper.ObterId(reinfControle, false);

            var certificado = TransmissaoReinfHelper.ObterCertificado(reinfControle.Empresa);

            var xml = ObterXmlAssinado(lote, evento.EventoCPRB.Id, evento, certificado);

            // Transmitir comes last and receives reinfControle together with the signed XML and
            // the same certificate used for signing.
            Transmitir(xml, reinfControle, certificado);
        }
    }
}
