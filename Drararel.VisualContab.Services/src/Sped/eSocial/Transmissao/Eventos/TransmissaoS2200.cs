/*
 * Builds an admission event for the employee that the control record's secondary key points to,
 * then sends it in a group "2" batch signed with the company certificate. ObterEvento loads the
 * company and the worker, initializes TransmissaoHelper and fills the employer, event
 * identification, worker and bond groups. Processar sets the Id, then signs and transmits.
 */
using Drararel.Framework.Utils;
using Drararel.VisualContab.DomainModel.Geral;
using System;
using System.Threading.Tasks;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public class TransmissaoS2200 : Interfaces.GenericTransmissaoESocial<DomainModel.eSocial.S2200.Xml_S2200>, Interfaces.ITransmissao
    {
        private readonly Geral.IGeralService geralService;
        private readonly IFolhaPagamentoService folhaService;
        private readonly IESocialService spedService;

        public TransmissaoS2200(IESocialService spedService, Geral.IGeralService geralService, IFolhaPagamentoService folhaService) : base(spedService)
        {
            this.geralService = geralService;
            this.folhaService = folhaService;
            this.spedService = spedService;
        }

        public T ObterEvento<T>(DomainModel.eSocial.Controle.ESocialControle eSocialControle)
        {
            // The secondary key is read as the employee id.
            int chaveSecundaria = ConvertUtils.ToInt32(eSocialControle.ChaveSecundaria);
            // A key that converts to 0 throws ArgumentNullException, so neither service is called.
            if (chaveSecundaria == 0)
                throw new ArgumentNullException();

            var empresa = geralService.GetEmpresaById(eSocialControle.EmpresaId);
            // Takes the key first and the company id second; the S2205 socio lookup reverses that
            // order.
            var trabalhador = folhaService.GetTrabalhadorByFuncionarioId(chaveSecundaria, eSocialControle.EmpresaId);

            var evento = new DomainModel.eSocial.S2200.Xml_S2200();

            TransmissaoHelper.Init(spedService, geralService);
            evento.EventoAdmissao.IdentificacaoEmpregador = TransmissaoHelper.ObterIdentificacaoEmpregador(empresa);
            evento.EventoAdmissao.IdentificacaoEventoPeriodico = TransmissaoHelper.ObterIdentificacaoEventoNaoPeriodico(eSocialControle, false);
            evento.EventoAdmissao.Trabalhador = TransmissaoHelper.ObterTrabalhador(trabalhador);
            // The same worker record feeds both the worker and bond groups, and the bond group
            // also gets the company and control record.
            evento.EventoAdmissao.Vinculo = TransmissaoHelper.ObterVinculo(trabalhador, empresa, eSocialControle);

            // Returns the event itself when T is Xml_S2200.
            return (T)Convert.ChangeType(evento, typeof(T));
        }

        public async Task Processar(DomainModel.eSocial.Controle.ESocialControle eSocialControle)
        {
            var evento = ObterEvento<DomainModel.eSocial.S2200.Xml_S2200>(eSocialControle);
            var lote = new DomainModel.eSocial.Lote();
            var envio = new DomainModel.eSocial.EnvioLoteEventos();
            envio.IdentificacaoEmpregador = evento.EventoAdmissao.IdentificacaoEmpregador;
            envio.Grupo = "2";
            envio.IdentificacaoTransmissor = TransmissaoHelper.ObterIdentificacaoTransmissor(eSocialControle.Empresa);
            lote.EnvioLoteEventos = envio;

            // The Id is absent from ObterEvento's result and must be set before ObterXmlAssinado.
            evento.EventoAdmissao.Id = TransmissaoHelper.ObterId(eSocialControle);
            var certificado = TransmissaoHelper.ObterCertificado(eSocialControle.Empresa);
            Transmitir(ObterXmlAssinado(lote, evento.EventoAdmissao.Id, evento, certificado), eSocialControle, certificado);
        }
    }
}
