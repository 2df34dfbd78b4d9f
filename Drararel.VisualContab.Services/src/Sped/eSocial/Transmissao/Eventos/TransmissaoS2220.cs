/*
 * Builds and sends one occupational health exam event for the record an ESocialControle points to.
 * ObterEvento loads the company, the exam record named by ChaveSecundaria and the worker tied to
 * that exam, then fills the event's identification, employer, link and exam blocks through
 * TransmissaoHelper. Processar takes that event and wraps it in a batch with employer and
 * transmitter identification. It then assigns the event Id, signs the event with the company
 * certificate and passes the signed XML to the inherited Transmitir.
 */
using Drararel.Framework.Constants;
using Drararel.Framework.Utils;
using Drararel.VisualContab.Services.Geral;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Drararel.VisualContab.DomainModel;
using Drararel.VisualContab.Domain;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.Services.Sped.eSocial.Interfaces;
using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.eSocial.S2220;
using Drararel.VisualContab.DomainModel.eSocial.S2220.AsoIdeSetorList;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public class TransmissaoS2220 : GenericTransmissaoESocial<Xml_S2220>, ITransmissao
    {
        private readonly IGeralService geralService;
        private readonly IFolhaPagamentoService folhaService;
        private readonly IESocialService spedService;

        /// <summary>
        /// spedService is passed to the base and also kept here, because ObterEvento hands it to
        /// TransmissaoHelper.Init.
        /// </summary>
        public TransmissaoS2220(IESocialService spedService, IGeralService geralService, IFolhaPagamentoService folhaService) : base(spedService)
        {
            this.geralService = geralService;
            this.folhaService = folhaService;
            this.spedService = spedService;
        }

        public T ObterEvento<T>(ESocialControle eSocialControle)
        {
            var empresa = geralService.GetEmpresaById(eSocialControle.EmpresaId);
            var aso = folhaService.GetASOById(eSocialControle.ChaveSecundaria.ToInt32());
            // A null FuncionarioId on the exam becomes 0 before the lookup, and the worker is
            // searched under the exam's own EmpresaId, not the control record's.
            var trabalhador = folhaService.GetTrabalhadorByFuncionarioId(aso.FuncionarioId.GetValueOrDefault(), aso.EmpresaId);

            Xml_S2220 retorno = new Xml_S2220();
            // Init runs before any other TransmissaoHelper call; the helper calls in Processar
            // come after this method returns, so they rely on this same Init.
            TransmissaoHelper.Init(this.spedService, this.geralService);
            retorno.EventoMonitoramento.IdentificacaoEvento = TransmissaoHelper.ObterIdentificacaoEventoNaoPeriodico(eSocialControle, false);
            retorno.EventoMonitoramento.IdentificacaoEmpregador = TransmissaoHelper.ObterIdentificacaoEmpregador(empresa);
            retorno.EventoMonitoramento.IdentificacaoVinculo = TransmissaoHelper.ObterIdentificacaoVinculo(trabalhador);
            retorno.EventoMonitoramento.InformacaoExameMedicoOcupacional = TransmissaoHelper.ObterInformacaoExameMedicoOcupacional(aso);

            // Processar asks for Xml_S2220, the same type built here.
            return (T)Convert.ChangeType(retorno, typeof(T));
        }

        public async Task Processar(ESocialControle eSocialControle)
        {
            var xml_S2220 = ObterEvento<Xml_S2220>(eSocialControle);

            Lote lote = new Lote();

            EnvioLoteEventos envioLoteEventos = new EnvioLoteEventos();
            envioLoteEventos.IdentificacaoEmpregador = xml_S2220.EventoMonitoramento.IdentificacaoEmpregador;
            envioLoteEventos.IdentificacaoTransmissor = TransmissaoHelper.ObterIdentificacaoTransmissor(eSocialControle.Empresa);
            envioLoteEventos.Grupo = "2";
            lote.EnvioLoteEventos = envioLoteEventos;

            xml_S2220.EventoMonitoramento.Id = TransmissaoHelper.ObterId(eSocialControle);

            var certificado = TransmissaoHelper.ObterCertificado(eSocialControle.Empresa);
            var xml = ObterXmlAssinado(lote, xml_S2220.EventoMonitoramento.Id, xml_S2220, certificado);

            Transmitir(xml, eSocialControle, certificado);
        }
    }
}
