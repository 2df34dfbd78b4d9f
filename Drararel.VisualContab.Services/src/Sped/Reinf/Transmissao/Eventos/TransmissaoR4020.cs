/*
 * Builds the Xml_R4020 event and transmits it signed. ObterEvento initializes
 * TransmissaoReinfHelper with the injected services and fills EventoRetencaoPessoaJuridica with
 * the rectifiable-event identification, the contributor identification and the establishment
 * identification from ObterIdentificacaoEstabelecimentoPJ, with no branch on Tipo as in the R4010
 * class. Processar adds a batch, sets the event Id, signs with the company certificate and sends.
 */
using Drararel.VisualContab.Domain.Geral.Enums;
using Drararel.VisualContab.Domain.Reinf.R4020;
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
    public class TransmissaoR4020 : GenericTransmissaoReinf<Xml_R4020>, ITransmissaoReinf
    {
        /// <summary>
        /// Stored only to be passed to TransmissaoReinfHelper.Init; reinfService also reaches the
        /// base constructor.
        /// </summary>
        private readonly IGeralService geralService;
        private readonly IEscritaFiscalService escritaService;
        private readonly IReinfService reinfService;
        private readonly IFolhaPagamentoService folhaService;

        public TransmissaoR4020(IEscritaFiscalService escritaService, IGeralService geralService, IReinfService reinfService, IFolhaPagamentoService folhaService) : base(reinfService)
        {
            this.reinfService = reinfService;
            this.geralService = geralService;
            this.escritaService = escritaService;
            this.folhaService = folhaService;
        }

        public T ObterEvento<T>(ReinfControle reinfControle)
        {
            TransmissaoReinfHelper.Init(escritaService, geralService, reinfService, folhaService);

            var evento = new Xml_R4020();

            evento.EventoRetencaoPessoaJuridica.IdentificacaoEvento = TransmissaoReinfHelper.ObterIdentificacaoEventoRetificavel(reinfControle);
            evento.EventoRetencaoPessoaJuridica.IdentificacaoContribuinte = TransmissaoReinfHelper.ObterIdentificacaoContribuinte(reinfControle.Empresa);
            evento.EventoRetencaoPessoaJuridica.IdentificacaoEstabelecimento = TransmissaoReinfHelper.ObterIdentificacaoEstabelecimentoPJ(reinfControle, false);


            // Processar asks for T as Xml_R4020, so Convert.ChangeType gives back the same
            // instance.
            return (T)Convert.ChangeType(evento, typeof(T));
        }

        public void Processar(ReinfControle reinfControle)
        {
            var evento = ObterEvento<Xml_R4020>(reinfControle);

            var lote = new DomainModel.Reinf.Lote();
            lote.LoteEventos = new DomainModel.Reinf.LoteEventos();
            lote.LoteEventos.IdentificacaoContribuinte = TransmissaoReinfHelper.ObterIdentificacaoTransmissor(reinfControle.Empresa);

            // Passes true, like the other R4010 to R4099 classes; it must run before
            // ObterXmlAssinado, which takes the Id as an argument.
            evento.EventoRetencaoPessoaJuridica.Id = TransmissaoReinfHelper.ObterId(reinfControle, true);

            var certificado = TransmissaoReinfHelper.ObterCertificado(reinfControle.Empresa);

            var xml = ObterXmlAssinado(lote, evento.EventoRetencaoPessoaJuridica.Id, evento, certificado);

            // Transmitir runs last, with the signed XML, the control record and the signing
            // certificate.
            Transmitir(xml, reinfControle, certificado);
        }
    }
}
