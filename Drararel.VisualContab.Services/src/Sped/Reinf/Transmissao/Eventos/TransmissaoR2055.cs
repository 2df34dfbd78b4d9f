/*
 * Builds an Xml_R2055 event for one ReinfControle and sends it signed. ObterEvento hands the
 * injected services to TransmissaoReinfHelper.Init, then sets the employer identification, the
 * rectifiable-event identification and the acquisition data on EventoAquisicaoProducao. Processar
 * takes that event, builds a batch whose contributor block is the transmitter identification, sets
 * the Id, signs with the company certificate and calls Transmitir.
 */
using Drararel.VisualContab.Domain.Geral.Enums;
using Drararel.VisualContab.DomainModel.CI;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DomainModel.Geral.Enums;
using Drararel.VisualContab.DomainModel.Reinf.Controle;
using Drararel.VisualContab.DomainModel.Reinf.R2055;
using Drararel.VisualContab.Services.EscritaFiscal;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Sped.Reinf.Interfaces;
using System;

namespace Drararel.VisualContab.Services.Sped.Reinf.Transmissao.Eventos
{
    public class TransmissaoR2055 : GenericTransmissaoReinf<Xml_R2055>, ITransmissaoReinf
    {
        private readonly IGeralService geralService;
        private readonly IEscritaFiscalService escritaService;
        private readonly IReinfService reinfService;
        private readonly IFolhaPagamentoService folhaService;

        public TransmissaoR2055(IEscritaFiscalService escritaService, IGeralService geralService, IReinfService reinfService, IFolhaPagamentoService folhaService) : base(reinfService)
        {
            this.reinfService = reinfService;
            this.geralService = geralService;
            this.escritaService = escritaService;
            this.folhaService = folhaService;
        }

        public T ObterEvento<T>(ReinfControle reinfControle)
        {
            // Init runs on every ObterEvento call, before the helper lookups, and is the only
            // place the four fields are used besides reinfService reaching the base constructor.
            TransmissaoReinfHelper.Init(escritaService, geralService, reinfService, folhaService);

            var evento = new Xml_R2055();

            evento.EventoAquisicaoProducao.IdentificacaoEmpregador = TransmissaoReinfHelper.ObterIdentificacaoContribuinte(reinfControle.Empresa);
            evento.EventoAquisicaoProducao.IdentificacaoEventoRetificavel = TransmissaoReinfHelper.ObterIdentificacaoEventoRetificavel(reinfControle);
            evento.EventoAquisicaoProducao.InformacaoAquisicaoProducao = TransmissaoReinfHelper.ObterInformacaoAquisicaoProducao(reinfControle);

            return (T)Convert.ChangeType(evento, typeof(T));
        }

        public void Processar(ReinfControle reinfControle)
        {
            var evento = ObterEvento<Xml_R2055>(reinfControle);

            var lote = new DomainModel.Reinf.Lote();
            lote.LoteEventos = new DomainModel.Reinf.LoteEventos();
            // The batch identifies the transmitter, while the event itself carries the contributor
            // identification set in ObterEvento.
            lote.LoteEventos.IdentificacaoContribuinte = TransmissaoReinfHelper.ObterIdentificacaoTransmissor(reinfControle.Empresa);

            // Id is set here rather than in ObterEvento, and before ObterXmlAssinado, which takes
            // it as a separate argument.
            evento.EventoAquisicaoProducao.Id = TransmissaoReinfHelper.ObterId(reinfControle, false);

            // One certificate, chosen by company, serves both the signature and Transmitir.
            var certificado = TransmissaoReinfHelper.ObterCertificado(reinfControle.Empresa);

            var xml = ObterXmlAssinado(lote, evento.EventoAquisicaoProducao.Id, evento, certificado);

            Transmitir(xml, reinfControle, certificado);
        }
    }
}
