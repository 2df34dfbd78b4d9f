/*
 * Builds an Xml_R2050 event for one ReinfControle, then signs and transmits it. ObterEvento passes
 * the injected services to TransmissaoReinfHelper.Init and fills the employer identification, the
 * rectifiable-event identification and the commercialization data from helper calls. Processar
 * places that event with a new batch carrying the transmitter identification, assigns the event
 * Id, loads the company certificate, signs through the inherited ObterXmlAssinado and sends
 * through the inherited Transmitir.
 */
using Drararel.VisualContab.Domain.Geral.Enums;
using Drararel.VisualContab.DomainModel.CI;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DomainModel.Geral.Enums;
using Drararel.VisualContab.DomainModel.Reinf.Controle;
using Drararel.VisualContab.DomainModel.Reinf.R2050;
using Drararel.VisualContab.Services.EscritaFiscal;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Sped.Reinf.Interfaces;
using System;

namespace Drararel.VisualContab.Services.Sped.Reinf.Transmissao.Eventos
{
    public class TransmissaoR2050 : GenericTransmissaoReinf<Xml_R2050>, ITransmissaoReinf
    {
        /// <summary>
        /// These four fields are kept only to be handed to TransmissaoReinfHelper.Init;
        /// reinfService also goes to the base constructor.
        /// </summary>
        private readonly IGeralService geralService;
        private readonly IEscritaFiscalService escritaService;
        private readonly IReinfService reinfService;
        private readonly IFolhaPagamentoService folhaService;

        public TransmissaoR2050(IEscritaFiscalService escritaService, IGeralService geralService, IReinfService reinfService, IFolhaPagamentoService folhaService) : base(reinfService)
        {
            this.reinfService = reinfService;
            this.geralService = geralService;
            this.escritaService = escritaService;
            this.folhaService = folhaService;
        }

        public T ObterEvento<T>(ReinfControle reinfControle)
        {
            TransmissaoReinfHelper.Init(escritaService, geralService, reinfService, folhaService);

            var evento = new Xml_R2050();

            evento.EventoComercializacaoProducao.IdentificacaoEmpregador = TransmissaoReinfHelper.ObterIdentificacaoContribuinte(reinfControle.Empresa);
            evento.EventoComercializacaoProducao.IdentificacaoEventoRetificavel = TransmissaoReinfHelper.ObterIdentificacaoEventoRetificavel(reinfControle);
            evento.EventoComercializacaoProducao.InformacaoComercializacaoProducao = TransmissaoReinfHelper.ObterInformacaoComercializacaoProducao(reinfControle);

            // Processar asks for T as Xml_R2050 itself, so Convert.ChangeType hands back the same
            // object unchanged.
            return (T)Convert.ChangeType(evento, typeof(T));
        }

        public void Processar(ReinfControle reinfControle)
        {
            var evento = ObterEvento<Xml_R2050>(reinfControle);

            var lote = new DomainModel.Reinf.Lote();
            lote.LoteEventos = new DomainModel.Reinf.LoteEventos();
            lote.LoteEventos.IdentificacaoContribuinte = TransmissaoReinfHelper.ObterIdentificacaoTransmissor(reinfControle.Empresa);

            // ObterEvento leaves Id unset, so it is filled here before signing, because
            // ObterXmlAssinado receives this Id together with the event. The R4010 to R4099
            // classes pass true as the second argument; this one passes false.
            evento.EventoComercializacaoProducao.Id = TransmissaoReinfHelper.ObterId(reinfControle, false);

            var certificado = TransmissaoReinfHelper.ObterCertificado(reinfControle.Empresa);

            var xml = ObterXmlAssinado(lote, evento.EventoComercializacaoProducao.Id, evento, certificado);

            Transmitir(xml, reinfControle, certificado);
        }
    }
}
