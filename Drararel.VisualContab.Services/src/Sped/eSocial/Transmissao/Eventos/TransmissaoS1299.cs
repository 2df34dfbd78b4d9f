/*
 * Builds a periodic event closing event and sends it in a group "3" batch signed with the company
 * certificate. ObterEvento first reads the company's tax classification and uses it twice: as a
 * flag for the event identification and as input to the closing information. Processar then sets
 * the Id and signs and transmits the event.
 */
using Drararel.Framework.Utils;
using Drararel.VisualContab.DomainModel.Geral;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public class TransmissaoS1299 : Interfaces.GenericTransmissaoESocial<DomainModel.eSocial.S1299.Xml_S1299>, Interfaces.ITransmissao
    {
        private readonly Geral.IGeralService geralService;
        private readonly IESocialService spedService;

        public TransmissaoS1299(IESocialService spedService, Geral.IGeralService geralService) : base(spedService)
        {
            this.geralService = geralService;
            this.spedService = spedService;
        }

        public T ObterEvento<T>(DomainModel.eSocial.Controle.ESocialControle eSocialControle)
        {
            // Loads the company through the service for the control period, then takes the framing
            // record with the highest Periodo among those returned. Value requires that record to
            // carry a classification; a null one throws InvalidOperationException.
            int classificacaoTributariaId = geralService.GetEmpresaByIdEnquadramentoValido(eSocialControle.EmpresaId, eSocialControle.Periodo).Enquadramentos.OrderByDescending(w => w.Periodo).FirstOrDefault().ClassificacaoTributariaId.Value;
            // True only for classification 22; any other value gives false.
            bool isPDTCooperativa = classificacaoTributariaId == 22;

            var evento = new DomainModel.eSocial.S1299.Xml_S1299();

            TransmissaoHelper.Init(spedService, geralService);
            evento.EventoFechamentoEventoPeriodico.IdentificacaoEmpregador = TransmissaoHelper.ObterIdentificacaoEmpregador(eSocialControle.Empresa);
            evento.EventoFechamentoEventoPeriodico.IdentificacaoEvento = TransmissaoHelper.ObterIdentificacaoEventoPeriodico(eSocialControle, false, isPDTCooperativa);
            // Receives the raw classification as well as the control record, so the closing group
            // can vary by it.
            evento.EventoFechamentoEventoPeriodico.InformacaoFechamento = TransmissaoHelper.ObterInformacaoFechamento(eSocialControle, classificacaoTributariaId);

            // Returns the event unchanged when T is Xml_S1299.
            return (T)Convert.ChangeType(evento, typeof(T));
        }

        public async Task Processar(DomainModel.eSocial.Controle.ESocialControle eSocialControle)
        {
            var evento = ObterEvento<DomainModel.eSocial.S1299.Xml_S1299>(eSocialControle);
            var lote = new DomainModel.eSocial.Lote();
            var envio = new DomainModel.eSocial.EnvioLoteEventos();

            envio.IdentificacaoEmpregador = evento.EventoFechamentoEventoPeriodico.IdentificacaoEmpregador;
            envio.Grupo = "3";
            envio.IdentificacaoTransmissor = TransmissaoHelper.ObterIdentificacaoTransmissor(eSocialControle.Empresa);
            lote.EnvioLoteEventos = envio;
            // Set after ObterEvento, before signing and transmission.
            evento.EventoFechamentoEventoPeriodico.Id = TransmissaoHelper.ObterId(eSocialControle);

            var certificado = TransmissaoHelper.ObterCertificado(eSocialControle.Empresa);
            Transmitir(ObterXmlAssinado(lote, evento.EventoFechamentoEventoPeriodico.Id, evento, certificado), eSocialControle, certificado);
        }
    }
}
