/*
 * Builds and sends the Xml_R2098 event, whose EventoReabreEventoPeriodico carries only the
 * employer identification and a period identification: unlike the R2050 to R2060 classes it sets
 * no information block and uses ObterIdentificacaoEventoPeriodo instead of the rectifiable-event
 * lookup. Processar follows the same sequence of batch, Id, certificate, signature and Transmitir.
 */
using Drararel.VisualContab.Domain.Geral.Enums;
using Drararel.VisualContab.DomainModel.CI;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DomainModel.Geral.Enums;
using Drararel.VisualContab.DomainModel.Reinf.Controle;
using Drararel.VisualContab.DomainModel.Reinf.R2098;
using Drararel.VisualContab.Services.EscritaFiscal;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Sped.Reinf.Interfaces;
using System;

namespace Drararel.VisualContab.Services.Sped.Reinf.Transmissao.Eventos
{
    public class TransmissaoR2098 : GenericTransmissaoReinf<Xml_R2098>, ITransmissaoReinf
    {
        private readonly IGeralService geralService;
        private readonly IEscritaFiscalService escritaService;
        private readonly IReinfService reinfService;
        private readonly IFolhaPagamentoService folhaService;

        public TransmissaoR2098(IEscritaFiscalService escritaService, IGeralService geralService, IReinfService reinfService, IFolhaPagamentoService folhaService) : base(reinfService)
        {
            this.reinfService = reinfService;
            this.geralService = geralService;
            this.escritaService = escritaService;
            this.folhaService = folhaService;
        }

        public T ObterEvento<T>(ReinfControle reinfControle)
        {
            // Init is repeated on every call and must come before the helper lookups below, which
            // are the only users of the services it receives here.
            TransmissaoReinfHelper.Init(escritaService, geralService, reinfService, folhaService);

            var evento = new Xml_R2098();

            evento.EventoReabreEventoPeriodico.IdentificacaoEmpregador = TransmissaoReinfHelper.ObterIdentificacaoContribuinte(reinfControle.Empresa);
            // After these two assignments the event is complete except for Id, which Processar
            // sets.
            evento.EventoReabreEventoPeriodico.IdentificacaoEvento = TransmissaoReinfHelper.ObterIdentificacaoEventoPeriodo(reinfControle);

            return (T)Convert.ChangeType(evento, typeof(T));
        }

        public void Processar(ReinfControle reinfControle)
        {
            var evento = ObterEvento<Xml_R2098>(reinfControle);

            var lote = new DomainModel.Reinf.Lote();
            lote.LoteEventos = new DomainModel.Reinf.LoteEventos();
            lote.LoteEventos.IdentificacaoContribuinte = TransmissaoReinfHelper.ObterIdentificacaoTransmissor(reinfControle.Empresa);

            // The Id must be on the event before ObterXmlAssinado, which also receives it
            // separately; false is the same flag the R2050 to R2099 and R9000 classes pass.
            evento.EventoReabreEventoPeriodico.Id = TransmissaoReinfHelper.ObterId(reinfControle, false);

            var certificado = TransmissaoReinfHelper.ObterCertificado(reinfControle.Empresa);

            // Signing needs the batch, the Id, the event and the certificate, so each of them is
            // prepared above this call.
            var xml = ObterXmlAssinado(lote, evento.EventoReabreEventoPeriodico.Id, evento, certificado);

            Transmitir(xml, reinfControle, certificado);
        }
    }
}
