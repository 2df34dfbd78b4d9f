/*
 * Builds a preliminary admission event from the preliminary record that the control record points
 * to, then sends it in a group "2" batch signed with the company certificate. ObterEvento checks
 * the secondary key, loads the company and the preliminary record, initializes TransmissaoHelper
 * and fills the event. Processar then sets the Id and signs and transmits.
 */
using Drararel.Framework.Utils;
using Drararel.VisualContab.DomainModel.Geral;
using System;
using System.Threading.Tasks;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public class TransmissaoS2190 : Interfaces.GenericTransmissaoESocial<DomainModel.eSocial.S2190.Xml_S2190>, Interfaces.ITransmissao
    {
        private readonly Geral.IGeralService geralService;
        /// <summary>
        /// Used only to load the preliminary record; it is not passed to TransmissaoHelper.Init.
        /// </summary>
        private readonly IFolhaPagamentoService folhaService;
        private readonly IESocialService spedService;

        public TransmissaoS2190(IESocialService spedService, Geral.IGeralService geralService, IFolhaPagamentoService folhaService) : base(spedService)
        {
            this.geralService = geralService;
            this.folhaService = folhaService;
            this.spedService = spedService;
        }

        public T ObterEvento<T>(DomainModel.eSocial.Controle.ESocialControle eSocialControle)
        {
            // The secondary key holds the preliminary record's id.
            int chaveSecundaria = ConvertUtils.ToInt32(eSocialControle.ChaveSecundaria);
            // A key that converts to 0 throws ArgumentNullException before any lookup.
            if (chaveSecundaria == 0)
                throw new ArgumentNullException();

            // The employer block comes from this freshly loaded company, while the transmitter and
            // certificate in Processar use eSocialControle.Empresa.
            var empresa = geralService.GetEmpresaById(eSocialControle.EmpresaId);
            var registroPreliminar = folhaService.GetPreliminarById(chaveSecundaria);

            var evento = new DomainModel.eSocial.S2190.Xml_S2190();

            TransmissaoHelper.Init(spedService, geralService);
            evento.EventoAdmissaoPreliminar.IdentificacaoEmpregador = TransmissaoHelper.ObterIdentificacaoEmpregador(empresa);
            evento.EventoAdmissaoPreliminar.IdentificacaoEvento = TransmissaoHelper.ObterIdentificacaoEventoNaoPeriodico(eSocialControle, false);
            evento.EventoAdmissaoPreliminar.InformacaoRegistroPreliminar = TransmissaoHelper.ObterInformacaoRegistroPreliminar(registroPreliminar);

            // Returns the event itself when T is exactly Xml_S2190.
            return (T)Convert.ChangeType(evento, typeof(T));
        }

        public async Task Processar(DomainModel.eSocial.Controle.ESocialControle eSocialControle)
        {
            var evento = ObterEvento<DomainModel.eSocial.S2190.Xml_S2190>(eSocialControle);
            var lote = new DomainModel.eSocial.Lote();
            var envio = new DomainModel.eSocial.EnvioLoteEventos();
            envio.IdentificacaoEmpregador = evento.EventoAdmissaoPreliminar.IdentificacaoEmpregador;
            // Group "2", as in the other S22xx classes here, against "3" for the S12xx ones.
            envio.Grupo = "2";
            envio.IdentificacaoTransmissor = TransmissaoHelper.ObterIdentificacaoTransmissor(eSocialControle.Empresa);
            lote.EnvioLoteEventos = envio;

            var certificado = TransmissaoHelper.ObterCertificado(eSocialControle.Empresa);
            // The Id is assigned after the certificate is fetched and before signing.
            evento.EventoAdmissaoPreliminar.Id = TransmissaoHelper.ObterId(eSocialControle);
            Transmitir(ObterXmlAssinado(lote, evento.EventoAdmissaoPreliminar.Id, evento, certificado), eSocialControle, certificado);
        }
    }
}
