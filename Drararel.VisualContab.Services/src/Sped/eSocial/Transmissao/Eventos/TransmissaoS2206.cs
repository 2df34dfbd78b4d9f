/*
 * Builds a contract change event for the employee that the control record's secondary key points
 * to, then sends it in a group "2" batch signed with the company certificate. ObterEvento loads
 * the company and the worker once and feeds both to TransmissaoHelper for the bond identification
 * and contract change groups. Processar sets the Id, then signs and transmits.
 */
using Drararel.Framework.Utils;
using Drararel.VisualContab.DomainModel.Geral;
using System;
using System.Threading.Tasks;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public class TransmissaoS2206 : Interfaces.GenericTransmissaoESocial<DomainModel.eSocial.S2206.Xml_S2206>, Interfaces.ITransmissao
    {
        private readonly Geral.IGeralService geralService;
        private readonly IFolhaPagamentoService folhaService;
        private readonly IESocialService spedService;

        public TransmissaoS2206(IESocialService spedService, Geral.IGeralService geralService, IFolhaPagamentoService folhaService) : base(spedService)
        {
            this.geralService = geralService;
            this.folhaService = folhaService;
            this.spedService = spedService;
        }

        public T ObterEvento<T>(DomainModel.eSocial.Controle.ESocialControle eSocialControle)
        {
            // The key is read as the employee id.
            int chaveSecundaria = ConvertUtils.ToInt32(eSocialControle.ChaveSecundaria);
            // A key that converts to 0 throws ArgumentNullException before the company or worker
            // is loaded.
            if (chaveSecundaria == 0)
                throw new ArgumentNullException();

            // This company feeds the employer and contract change groups; Processar's transmitter
            // and certificate come from eSocialControle.Empresa instead.
            var empresa = geralService.GetEmpresaById(eSocialControle.EmpresaId);
            // The key comes first and the company id second.
            var trabalhador = folhaService.GetTrabalhadorByFuncionarioId(chaveSecundaria, eSocialControle.EmpresaId);

            var evento = new DomainModel.eSocial.S2206.Xml_S2206();

            TransmissaoHelper.Init(spedService, geralService);
            evento.EventoAlteracaoContratual.IdentificacaoEmpregador = TransmissaoHelper.ObterIdentificacaoEmpregador(empresa);
            evento.EventoAlteracaoContratual.IdentificacaoEvento = TransmissaoHelper.ObterIdentificacaoEventoNaoPeriodico(eSocialControle, false);
            evento.EventoAlteracaoContratual.IdentificacaoVinculo = TransmissaoHelper.ObterIdentificacaoVinculo(trabalhador);
            // Besides the worker and company, this also receives the control record.
            evento.EventoAlteracaoContratual.AlteracaoContratual = TransmissaoHelper.ObterAlteracaoContratual(eSocialControle, trabalhador, empresa);

            // Returns the event itself when T is Xml_S2206.
            return (T)Convert.ChangeType(evento, typeof(T));
        }

        public async Task Processar(DomainModel.eSocial.Controle.ESocialControle eSocialControle)
        {
            var evento = ObterEvento<DomainModel.eSocial.S2206.Xml_S2206>(eSocialControle);
            var lote = new DomainModel.eSocial.Lote();
            var envio = new DomainModel.eSocial.EnvioLoteEventos();
            envio.Grupo = "2";
            envio.IdentificacaoEmpregador = evento.EventoAlteracaoContratual.IdentificacaoEmpregador;
            envio.IdentificacaoTransmissor = TransmissaoHelper.ObterIdentificacaoTransmissor(eSocialControle.Empresa);
            lote.EnvioLoteEventos = envio;

            // The Id is assigned after ObterEvento and must precede ObterXmlAssinado, which
            // receives it next to the event.
            evento.EventoAlteracaoContratual.Id = TransmissaoHelper.ObterId(eSocialControle);
            var certificado = TransmissaoHelper.ObterCertificado(eSocialControle.Empresa);
            Transmitir(ObterXmlAssinado(lote, evento.EventoAlteracaoContratual.Id, evento, certificado), eSocialControle, certificado);
        }
    }
}
