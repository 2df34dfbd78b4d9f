/*
 * Builds a registration change event for either a partner or an employee, chosen by the control
 * record's Tipo, then sends it in a group "2" batch signed with the company certificate.
 * ObterEvento validates the secondary key, fills the employer, event identification and change
 * date, then looks up the worker by the chosen kind and copies the CPF and personal data.
 * Processar then sets the Id, signs and transmits.
 */
using Drararel.Framework.Core.Utils;
using Drararel.Framework.Utils;
using Drararel.VisualContab.DomainModel.Geral;
using System;
using System.Threading.Tasks;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public class TransmissaoS2205 : Interfaces.GenericTransmissaoESocial<DomainModel.eSocial.S2205.Xml_S2205>, Interfaces.ITransmissao
    {
        private readonly Geral.IGeralService geralService;
        private readonly IFolhaPagamentoService folhaService;
        private readonly IESocialService spedService;

        public TransmissaoS2205(IESocialService spedService, Geral.IGeralService geralService, IFolhaPagamentoService folhaService) : base(spedService)
        {
            this.geralService = geralService;
            this.folhaService = folhaService;
            this.spedService = spedService;
        }

        public T ObterEvento<T>(DomainModel.eSocial.Controle.ESocialControle eSocialControle)
        {
            // The key is a partner id or an employee id, depending on Tipo.
            int chaveSecundaria = ConvertUtils.ToInt32(eSocialControle.ChaveSecundaria);
            // A key that converts to 0 throws ArgumentNullException before either lookup.
            if (chaveSecundaria == 0)
                throw new ArgumentNullException();

            var empresa = geralService.GetEmpresaById(eSocialControle.EmpresaId);

            var evento = new DomainModel.eSocial.S2205.Xml_S2205();

            TransmissaoHelper.Init(spedService, geralService);
            evento.EvtentoAlteracaoCadastral.IdentificacaoEmpregador = TransmissaoHelper.ObterIdentificacaoEmpregador(empresa);
            evento.EvtentoAlteracaoCadastral.IdentificacaoEvento = TransmissaoHelper.ObterIdentificacaoEventoNaoPeriodico(eSocialControle, false);
            // The change date is the control record's event date as is.
            evento.EvtentoAlteracaoCadastral.Alteracao.DataAlteracao = eSocialControle.DataEvento;

            // A null Tipo counts as 1, so every value except 2 takes the employee branch; only
            // Tipo 2 looks the worker up as a partner.
            if (eSocialControle.Tipo.GetValueOrDefault(1) == 2)
            {
                // Arguments run company id, then key; the employee lookup below takes them in the
                // opposite order.
                var trabalhador = folhaService.GetTrabalhadorBySocioId(eSocialControle.EmpresaId, chaveSecundaria);
                // The CPF goes through StringUtils.SomenteNumeros before it is placed in the
                // event.
                evento.EvtentoAlteracaoCadastral.TrabalhadorAlteracao.CpfTrabalhador = StringUtils.SomenteNumeros(trabalhador.CPF);
                evento.EvtentoAlteracaoCadastral.Alteracao.DadosTrabalhador = TransmissaoHelper.ObterDadosTrabalhador(trabalhador);
            }
            else
            {
                // Both branches fill the same two fields and differ only in the lookup.
                var trabalhador = folhaService.GetTrabalhadorByFuncionarioId(chaveSecundaria, eSocialControle.EmpresaId);
                evento.EvtentoAlteracaoCadastral.TrabalhadorAlteracao.CpfTrabalhador = StringUtils.SomenteNumeros(trabalhador.CPF);
                evento.EvtentoAlteracaoCadastral.Alteracao.DadosTrabalhador = TransmissaoHelper.ObterDadosTrabalhador(trabalhador);
            }

            // Returns the event itself when T is Xml_S2205.
            return (T)Convert.ChangeType(evento, typeof(T));
        }

        public async Task Processar(DomainModel.eSocial.Controle.ESocialControle eSocialControle)
        {
            var evento = ObterEvento<DomainModel.eSocial.S2205.Xml_S2205>(eSocialControle);
            var lote = new DomainModel.eSocial.Lote();
            var envio = new DomainModel.eSocial.EnvioLoteEventos();
            envio.Grupo = "2";
            envio.IdentificacaoEmpregador = evento.EvtentoAlteracaoCadastral.IdentificacaoEmpregador;
            envio.IdentificacaoTransmissor = TransmissaoHelper.ObterIdentificacaoTransmissor(eSocialControle.Empresa);
            lote.EnvioLoteEventos = envio;

            // Set here, so ObterEvento's result has no Id.
            evento.EvtentoAlteracaoCadastral.Id = TransmissaoHelper.ObterId(eSocialControle);
            var certificado = TransmissaoHelper.ObterCertificado(eSocialControle.Empresa);
            Transmitir(ObterXmlAssinado(lote, evento.EvtentoAlteracaoCadastral.Id, evento, certificado), eSocialControle, certificado);
        }
    }
}
