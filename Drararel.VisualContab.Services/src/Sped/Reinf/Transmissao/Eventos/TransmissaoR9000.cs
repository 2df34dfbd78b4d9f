/*
 * Builds the Xml_R9000 event and sends it signed. EventoExclusao gets the employer identification,
 * an event identification from ObterIdentificacaoEvento, which is neither the rectifiable nor the
 * period lookup called in the other classes, and the InformacaoExclusao data, all read through
 * TransmissaoReinfHelper after Init. Processar creates the transmitter-identified batch, sets the
 * Id with false, signs with the company certificate and calls Transmitir.
 */
using Drararel.VisualContab.Domain.Geral.Enums;
using Drararel.VisualContab.DomainModel.CI;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DomainModel.Geral.Enums;
using Drararel.VisualContab.DomainModel.Reinf.Controle;
using Drararel.VisualContab.DomainModel.Reinf.R9000;
using Drararel.VisualContab.Services.EscritaFiscal;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Sped.Reinf.Interfaces;
using System;

namespace Drararel.VisualContab.Services.Sped.Reinf.Transmissao.Eventos
{
    public class TransmissaoR9000 : GenericTransmissaoReinf<Xml_R9000>, ITransmissaoReinf
    {
        /// <summary>
        /// Kept only to be handed to TransmissaoReinfHelper.Init; reinfService also goes to the
        /// base constructor.
        /// </summary>
        private readonly IGeralService geralService;
        private readonly IEscritaFiscalService escritaService;
        private readonly IReinfService reinfService;
        private readonly IFolhaPagamentoService folhaService;

        public TransmissaoR9000(IEscritaFiscalService escritaService, IGeralService geralService, IReinfService reinfService, IFolhaPagamentoService folhaService)
            : base(reinfService)
        {
            this.reinfService = reinfService;
            this.geralService = geralService;
            this.escritaService = escritaService;
            this.folhaService = folhaService;
        }

        public T ObterEvento<T>(ReinfControle reinfControle)
        {
            TransmissaoReinfHelper.Init(escritaService, geralService, reinfService, folhaService);

            var evento = new Xml_R9000();

            evento.EventoExclusao.IdentificacaoEmpregador = TransmissaoReinfHelper.ObterIdentificacaoContribuinte(reinfControle.Empresa);
            evento.EventoExclusao.IdentificacaoEvento = TransmissaoReinfHelper.ObterIdentificacaoEvento(reinfControle);
            evento.EventoExclusao.InformacaoExclusao = TransmissaoReinfHelper.ObterInformacaoExclusao(reinfControle);

            // Processar requests T as Xml_R9000, so Convert.ChangeType hands back the same object.
            return (T)Convert.ChangeType(evento, typeof(T));
        }

        public void Processar(ReinfControle reinfControle)
        {
            var evento = ObterEvento<Xml_R9000>(reinfControle);

            var lote = new DomainModel.Reinf.Lote();
            lote.LoteEventos = new DomainModel.Reinf.LoteEventos();
            lote.LoteEventos.IdentificacaoContribuinte = TransmissaoReinfHelper.ObterIdentificacaoTransmissor(reinfControle.Empresa);

            // False, like the R2050 to R2099 classes; the Id is needed before signing because
            // ObterXmlAssinado receives it alongside the event.
            evento.EventoExclusao.Id = TransmissaoReinfHelper.ObterId(reinfControle, false);

            var certificado = TransmissaoReinfHelper.ObterCertificado(reinfControle.Empresa);

            var xml = ObterXmlAssinado(lote, evento.EventoExclusao.Id, evento, certificado);

            // Transmitir is the final step and gets the signed XML, the control record and the
            // same certificate.
            Transmitir(xml, reinfControle, certificado);
        }
    }
}
