/*
 * Builds the Xml_R4080 event and sends it signed. EventoRetencaoRecebimento receives the
 * rectifiable-event identification, the contributor identification and an establishment
 * identification from ObterIdentificacaoEstabelecimentoRecebimento, each after Init has given
 * TransmissaoReinfHelper the injected services. Processar adds a batch identified by the
 * transmitter, an Id, the company certificate and the signature, then calls Transmitir.
 */
using Drararel.VisualContab.Domain.Geral.Enums;
using Drararel.VisualContab.Domain.Reinf.R4080;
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
    public class TransmissaoR4080 : GenericTransmissaoReinf<Xml_R4080>, ITransmissaoReinf
    {
        private readonly IGeralService geralService;
        private readonly IEscritaFiscalService escritaService;
        private readonly IReinfService reinfService;
        private readonly IFolhaPagamentoService folhaService;

        public TransmissaoR4080(IEscritaFiscalService escritaService, IGeralService geralService, IReinfService reinfService, IFolhaPagamentoService folhaService) : base(reinfService)
        {
            this.reinfService = reinfService;
            this.geralService = geralService;
            this.escritaService = escritaService;
            this.folhaService = folhaService;
        }

        public T ObterEvento<T>(ReinfControle reinfControle)
        {
            // Init comes before every helper lookup and is repeated on each call; it is the only
            // use of the four fields apart from the base constructor.
            TransmissaoReinfHelper.Init(escritaService, geralService, reinfService, folhaService);

            var evento = new Xml_R4080();

            evento.EventoRetencaoRecebimento.IdentificacaoEvento = TransmissaoReinfHelper.ObterIdentificacaoEventoRetificavel(reinfControle);
            evento.EventoRetencaoRecebimento.IdentificacaoContribuinte = TransmissaoReinfHelper.ObterIdentificacaoContribuinte(reinfControle.Empresa);
            // The false argument matches the establishment lookups in the R4010 and R4020 classes.
            evento.EventoRetencaoRecebimento.IdentificacaoEstabelecimento = TransmissaoReinfHelper.ObterIdentificacaoEstabelecimentoRecebimento(reinfControle, false);

            return (T)Convert.ChangeType(evento, typeof(T));
        }

        public void Processar(ReinfControle reinfControle)
        {
            var evento = ObterEvento<Xml_R4080>(reinfControle);

            var lote = new DomainModel.Reinf.Lote();
            lote.LoteEventos = new DomainModel.Reinf.LoteEventos();
            lote.LoteEventos.IdentificacaoContribuinte = TransmissaoReinfHelper.ObterIdentificacaoTransmissor(reinfControle.Empresa);

            // True here, as in the R4010 to R4099 classes; the Id goes on the event before signing
            // because ObterXmlAssinado also receives it.
            evento.EventoRetencaoRecebimento.Id = TransmissaoReinfHelper.ObterId(reinfControle, true);

            var certificado = TransmissaoReinfHelper.ObterCertificado(reinfControle.Empresa);

            // ObterXmlAssinado combines the batch, the Id, the event and the certificate, so all
            // of them are prepared above this line.
            var xml = ObterXmlAssinado(lote, evento.EventoRetencaoRecebimento.Id, evento, certificado);

            Transmitir(xml, reinfControle, certificado);
        }
    }
}
