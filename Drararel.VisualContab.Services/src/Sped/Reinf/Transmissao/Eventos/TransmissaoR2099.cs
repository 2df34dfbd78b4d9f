/*
 * Builds the Xml_R2099 event and sends it signed. Its EventoFechaEventoPeriodico gets the employer
 * identification, the period identification, the responsible identification taken from the company
 * and the InformacaoFechamento data taken from the control record, all from TransmissaoReinfHelper
 * after Init. Processar then adds a transmitter-identified batch, the Id, the company certificate,
 * the signature and the call to Transmitir.
 */
using Drararel.VisualContab.Domain.Geral.Enums;
using Drararel.VisualContab.DomainModel.CI;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DomainModel.Geral.Enums;
using Drararel.VisualContab.DomainModel.Reinf.Controle;
using Drararel.VisualContab.DomainModel.Reinf.R2099;
using Drararel.VisualContab.Services.EscritaFiscal;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Sped.Reinf.Interfaces;
using System;

namespace Drararel.VisualContab.Services.Sped.Reinf.Transmissao.Eventos
{
    public class TransmissaoR2099 : GenericTransmissaoReinf<Xml_R2099>, ITransmissaoReinf
    {
        /// <summary>
        /// Kept only for the TransmissaoReinfHelper.Init call; reinfService also goes to the base
        /// constructor.
        /// </summary>
        private readonly IGeralService geralService;
        private readonly IEscritaFiscalService escritaService;
        private readonly IReinfService reinfService;
        private readonly IFolhaPagamentoService folhaService;

        public TransmissaoR2099(IEscritaFiscalService escritaService, IGeralService geralService, IReinfService reinfService, IFolhaPagamentoService folhaService) : base(reinfService)
        {
            this.reinfService = reinfService;
            this.geralService = geralService;
            this.escritaService = escritaService;
            this.folhaService = folhaService;
        }

        public T ObterEvento<T>(ReinfControle reinfControle)
        {
            TransmissaoReinfHelper.Init(escritaService, geralService, reinfService, folhaService);

            var evento = new Xml_R2099();

            evento.EventoFechaEventoPeriodico.IdentificacaoEmpregador = TransmissaoReinfHelper.ObterIdentificacaoContribuinte(reinfControle.Empresa);
            evento.EventoFechaEventoPeriodico.IdentificacaoEvento = TransmissaoReinfHelper.ObterIdentificacaoEventoPeriodo(reinfControle);
            // The responsible identification is looked up from reinfControle.Empresa, whereas the
            // line below passes the whole control record.
            evento.EventoFechaEventoPeriodico.IdentificacaoResponsavelInformacao = TransmissaoReinfHelper.ObterResponsavel(reinfControle.Empresa);
            evento.EventoFechaEventoPeriodico.InformacaoFechamento = TransmissaoReinfHelper.ObterInformacaoFechamento(reinfControle);

            // With T as Xml_R2099, as Processar uses it, Convert.ChangeType returns the object
            // itself.
            return (T)Convert.ChangeType(evento, typeof(T));
        }

        public void Processar(ReinfControle reinfControle)
        {
            var evento = ObterEvento<Xml_R2099>(reinfControle);

            var lote = new DomainModel.Reinf.Lote();
            lote.LoteEventos = new DomainModel.Reinf.LoteEventos();
            lote.LoteEventos.IdentificacaoContribuinte = TransmissaoReinfHelper.ObterIdentificacaoTransmissor(reinfControle.Empresa);

            // Set after ObterEvento and before signing, since ObterXmlAssinado takes this Id with
            // the event; the false flag matches the R2050 to R2098 and R9000 classes.
            evento.EventoFechaEventoPeriodico.Id = TransmissaoReinfHelper.ObterId(reinfControle, false);

            var certificado = TransmissaoReinfHelper.ObterCertificado(reinfControle.Empresa);

            var xml = ObterXmlAssinado(lote, evento.EventoFechaEventoPeriodico.Id, evento, certificado);

            Transmitir(xml, reinfControle, certificado);
        }
    }
}
