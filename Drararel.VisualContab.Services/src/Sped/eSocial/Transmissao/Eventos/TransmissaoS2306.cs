/*
 * Turns one ESocialControle record into a signed Xml_S2306 event and hands it to the base class
 * for transmission. Processar calls ObterEvento, which loads the company and the worker for the
 * record, initialises TransmissaoHelper with the two services and fills the four sections of the
 * event. Processar then wraps the event in a Lote, assigns its Id, loads the company certificate,
 * signs the XML and calls Transmitir. The Id is set only after ObterEvento returns, and it has to
 * be in place before ObterXmlAssinado, which receives it together with the event.
 */
using Drararel.Framework.Utils;
using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.eSocial.S2306;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Sped.eSocial.Interfaces;
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Threading.Tasks;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public class TransmissaoS2306 : GenericTransmissaoESocial<Xml_S2306>, ITransmissao
    {
        private readonly IGeralService geralService;
        private readonly IESocialService spedService;
        private readonly IFolhaPagamentoService folhaPagamentoService;

        /// <summary>
        /// spedService is passed to the base class and is also kept here for
        /// TransmissaoHelper.Init.
        /// </summary>
        public TransmissaoS2306(IESocialService spedService, IGeralService geralService, IFolhaPagamentoService folhaPagamentoService) : base(spedService)
        {
            this.geralService = geralService;
            this.spedService = spedService;
            this.folhaPagamentoService = folhaPagamentoService;
        }

        public T ObterEvento<T>(ESocialControle eSocialControle)
        {
            // ChaveSecundaria holds the id passed to GetTrabalhadorBySocioId; when it converts to
            // zero, the method throws before any service is queried.
            int HistoricoCargoId = ConvertUtils.ToInt32(eSocialControle.ChaveSecundaria, 0);
            if (HistoricoCargoId == 0)
                throw new ArgumentNullException();

            var empresa = geralService.GetEmpresaById(eSocialControle.EmpresaId);
            var trabalhador = folhaPagamentoService.GetTrabalhadorBySocioId(eSocialControle.EmpresaId, HistoricoCargoId);

            var evt = new Xml_S2306();

            // Init hands both services to TransmissaoHelper ahead of the builder calls that
            // follow.
            TransmissaoHelper.Init(spedService, geralService);

            evt.EventoTrabalhadorSemVinculoAlteracaoContratual.IdentificacaoEmpregador = TransmissaoHelper.ObterIdentificacaoEmpregador(empresa);
            // The false argument is fixed for this event, whereas TransmissaoS2399 computes it
            // from the company's latest Enquadramento.
            evt.EventoTrabalhadorSemVinculoAlteracaoContratual.IdentificacaoEvento = TransmissaoHelper.ObterIdentificacaoEventoNaoPeriodico(eSocialControle, false);
            evt.EventoTrabalhadorSemVinculoAlteracaoContratual.IdentificacaoTrabalhadorSemVinculo = TransmissaoHelper.ObterIdentificacaoSemVinculo(trabalhador);
            evt.EventoTrabalhadorSemVinculoAlteracaoContratual.InformacaoTrabalhadorSemVinculoAlteracao = TransmissaoHelper.ObterInformacaoTrabalhadorSemVinculoAlteracao(trabalhador, eSocialControle);

            return (T)Convert.ChangeType(evt, typeof(T));
        }

        public async Task Processar(ESocialControle eSocialControle)
        {
            var objXml = ObterEvento<Xml_S2306>(eSocialControle);

            var lote = new Lote();
            var lotes = new EnvioLoteEventos();
            lotes.IdentificacaoEmpregador = objXml.EventoTrabalhadorSemVinculoAlteracaoContratual.IdentificacaoEmpregador;
            lotes.Grupo = "2"; // Fixo 2
            lotes.IdentificacaoTransmissor = TransmissaoHelper.ObterIdentificacaoTransmissor(eSocialControle.Empresa);
            lote.EnvioLoteEventos = lotes;

            objXml.EventoTrabalhadorSemVinculoAlteracaoContratual.Id = TransmissaoHelper.ObterId(eSocialControle);
            var certificado = TransmissaoHelper.ObterCertificado(eSocialControle.Empresa);
            var Xml = ObterXmlAssinado(lote, objXml.EventoTrabalhadorSemVinculoAlteracaoContratual.Id, objXml, certificado);
            Transmitir(Xml, eSocialControle, certificado);

        }
    }
}
