/*
 * Builds and sends one workplace risk exposure event for the record an ESocialControle points to.
 * ObterEvento loads the company, the exposure record named by ChaveSecundaria and the worker tied
 * to it. It then fills the identification, employer, link and exposure blocks through
 * TransmissaoHelper. Processar wraps the event in a batch with employer and transmitter
 * identification, sets its Id, signs it with the company certificate and sends it through the
 * inherited Transmitir.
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
using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.eSocial.S2240;
using Drararel.VisualContab.DomainModel.FolhaPagamento.SST.AmbienteTrabalho;
using Drararel.VisualContab.Services.Sped.eSocial.Interfaces;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public class TransmissaoS2240 : GenericTransmissaoESocial<Xml_S2240>, ITransmissao
    {
        private readonly IGeralService geralService;
        private readonly IFolhaPagamentoService folhaService;
        private readonly IESocialService spedService;

        public TransmissaoS2240(IESocialService spedService, IGeralService geralService, IFolhaPagamentoService folhaService) : base(spedService)
        {
            this.geralService = geralService;
            this.folhaService = folhaService;
            this.spedService = spedService;
        }

        public T ObterEvento<T>(ESocialControle eSocialControle)
        {
            var empresa = geralService.GetEmpresaById(eSocialControle.EmpresaId);
            var exposicao = folhaService.GetExposicaoRisco(eSocialControle.ChaveSecundaria.ToInt32());
            // A missing FuncionarioId on the exposure becomes 0, and the worker is looked up under
            // the exposure's EmpresaId rather than the control record's.
            var trabalhador = folhaService.GetTrabalhadorByFuncionarioId(exposicao.FuncionarioId.GetValueOrDefault(), exposicao.EmpresaId);

            Xml_S2240 retorno = new Xml_S2240();
            // Init comes before every other TransmissaoHelper call, including those Processar
            // makes after this method returns.
            TransmissaoHelper.Init(this.spedService, this.geralService);
            retorno.EventoExposicaoRisco.IdentificacaoEvento = TransmissaoHelper.ObterIdentificacaoEventoNaoPeriodico(eSocialControle, false);
            retorno.EventoExposicaoRisco.IdentificacaoEmpregador = TransmissaoHelper.ObterIdentificacaoEmpregador(empresa);
            retorno.EventoExposicaoRisco.IdentificacaoVinculo = TransmissaoHelper.ObterIdentificacaoVinculo(trabalhador);
            // The exposure block is filled by the same-named helper used for the exam event, here
            // given the exposure record.
            retorno.EventoExposicaoRisco.InformacaoExposicaoRisco = TransmissaoHelper.ObterInformacaoExameMedicoOcupacional(exposicao);

            return (T)Convert.ChangeType(retorno, typeof(T));
        }

        public async Task Processar(ESocialControle eSocialControle)
        {
            var xml_S2240 = ObterEvento<Xml_S2240>(eSocialControle);

            Lote lote = new Lote();

            EnvioLoteEventos envioLoteEventos = new EnvioLoteEventos();
            envioLoteEventos.IdentificacaoEmpregador = xml_S2240.EventoExposicaoRisco.IdentificacaoEmpregador;
            envioLoteEventos.IdentificacaoTransmissor = TransmissaoHelper.ObterIdentificacaoTransmissor(eSocialControle.Empresa);
            envioLoteEventos.Grupo = "2";
            lote.EnvioLoteEventos = envioLoteEventos;

            // The Id is set after the event is built and before signing, since ObterXmlAssinado
            // receives the same value.
            xml_S2240.EventoExposicaoRisco.Id = TransmissaoHelper.ObterId(eSocialControle);

            var certificado = TransmissaoHelper.ObterCertificado(eSocialControle.Empresa);
            var xml = ObterXmlAssinado(lote, xml_S2240.EventoExposicaoRisco.Id, xml_S2240, certificado);

            Transmitir(xml, eSocialControle, certificado);
        }
    }
}
