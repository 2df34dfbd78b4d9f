/*
 * Builds the Xml_R4010 event for one ReinfControle and sends it signed. EventoRetencaoPessoaFisica
 * gets the rectifiable-event identification, the contributor identification and an establishment
 * identification whose helper depends on reinfControle.Tipo. Processar then builds the batch with
 * the transmitter identification, assigns the Id with the true flag, loads the company
 * certificate, signs with ObterXmlAssinado and calls Transmitir.
 */
using Drararel.VisualContab.Domain.Geral.Enums;
using Drararel.VisualContab.Domain.Reinf.R4010;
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
    public class TransmissaoR4010 : GenericTransmissaoReinf<Xml_R4010>, ITransmissaoReinf
    {
        /// <summary>
        /// Used only as arguments to TransmissaoReinfHelper.Init; reinfService is also handed to
        /// the base constructor.
        /// </summary>
        private readonly IGeralService geralService;
        private readonly IEscritaFiscalService escritaService;
        private readonly IReinfService reinfService;
        private readonly IFolhaPagamentoService folhaService;

        public TransmissaoR4010(IEscritaFiscalService escritaService, IGeralService geralService, IReinfService reinfService, IFolhaPagamentoService folhaService) : base(reinfService)
        {
            this.reinfService = reinfService;
            this.geralService = geralService;
            this.escritaService = escritaService;
            this.folhaService = folhaService;
        }

        public T ObterEvento<T>(ReinfControle reinfControle)
        {
            TransmissaoReinfHelper.Init(escritaService, geralService, reinfService, folhaService);

            var evento = new Xml_R4010();

            evento.EventoRetencaoPessoaFisica.IdentificacaoEvento = TransmissaoReinfHelper.ObterIdentificacaoEventoRetificavel(reinfControle);
            evento.EventoRetencaoPessoaFisica.IdentificacaoContribuinte = TransmissaoReinfHelper.ObterIdentificacaoContribuinte(reinfControle.Empresa);

            // For example, Tipo = TomadorPF takes the else branch and
            // ObterIdentificacaoEstabelecimentoPF; every other Tipo takes
            // ObterIdentificacaoEstabelecimento. Both calls pass false as the second argument.
            if (reinfControle.Tipo != TipoEvento.TomadorPF)
                evento.EventoRetencaoPessoaFisica.IdentificacaoEstabelecimento = TransmissaoReinfHelper.ObterIdentificacaoEstabelecimento(reinfControle, false);
            else
                evento.EventoRetencaoPessoaFisica.IdentificacaoEstabelecimento = TransmissaoReinfHelper.ObterIdentificacaoEstabelecimentoPF(reinfControle, false);


            return (T)Convert.ChangeType(evento, typeof(T));
        }

        public void Processar(ReinfControle reinfControle)
        {
            var evento = ObterEvento<Xml_R4010>(reinfControle);

            var lote = new DomainModel.Reinf.Lote();
            lote.LoteEventos = new DomainModel.Reinf.LoteEventos();
            lote.LoteEventos.IdentificacaoContribuinte = TransmissaoReinfHelper.ObterIdentificacaoTransmissor(reinfControle.Empresa);

            // Unlike the R2050 to R2099 and R9000 classes, the R4010 to R4099 classes pass true
            // here; the Id is set before signing because ObterXmlAssinado receives it.
            evento.EventoRetencaoPessoaFisica.Id = TransmissaoReinfHelper.ObterId(reinfControle, true);

            // The same certificate is used for the signature and for Transmitir.
            var certificado = TransmissaoReinfHelper.ObterCertificado(reinfControle.Empresa);

            var xml = ObterXmlAssinado(lote, evento.EventoRetencaoPessoaFisica.Id, evento, certificado);

            Transmitir(xml, reinfControle, certificado);
        }
    }
}
