/*
 * Builds a periodic event reopening event for the company and period in a control record, then
 * sends it in a group "3" batch signed with the company certificate. Processar calls ObterEvento
 * first, which initializes TransmissaoHelper with two services, and only afterwards sets the Id
 * and fetches the certificate.
 */
using Drararel.Framework.Utils;
using Drararel.VisualContab.DomainModel.Geral;
using System;
using System.Threading.Tasks;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public class TransmissaoS1298 : Interfaces.GenericTransmissaoESocial<DomainModel.eSocial.S1298.Xml_S1298>, Interfaces.ITransmissao
    {
        private readonly Geral.IGeralService geralService;
        /// <summary>
        /// Kept alongside the base constructor argument for TransmissaoHelper.Init.
        /// </summary>
        private readonly IESocialService spedService;

        public TransmissaoS1298(IESocialService spedService, Geral.IGeralService geralService) : base(spedService)
        {
            this.geralService = geralService;
            this.spedService = spedService;
        }

        public T ObterEvento<T>(DomainModel.eSocial.Controle.ESocialControle eSocialControle)
        {
            var evento = new DomainModel.eSocial.S1298.Xml_S1298();

            TransmissaoHelper.Init(spedService, geralService);
            evento.EventoReaberturaEventoPeriodico.IdentificacaoEmpregador = TransmissaoHelper.ObterIdentificacaoEmpregador(eSocialControle.Empresa);
            // Only the employer and event identification are filled; no other group is set here.
            evento.EventoReaberturaEventoPeriodico.IdentificacaoEvento = TransmissaoHelper.ObterIdentificacaoEventoPeriodico(eSocialControle, false);

            // Yields the event itself only when T is exactly Xml_S1298, as in Processar.
            return (T)Convert.ChangeType(evento, typeof(T));
        }

        public async Task Processar(DomainModel.eSocial.Controle.ESocialControle eSocialControle)
        {
            var evento = ObterEvento<DomainModel.eSocial.S1298.Xml_S1298>(eSocialControle);
            var lote = new DomainModel.eSocial.Lote();
            var envio = new DomainModel.eSocial.EnvioLoteEventos();

            envio.IdentificacaoEmpregador = evento.EventoReaberturaEventoPeriodico.IdentificacaoEmpregador;
            envio.Grupo = "3";
            envio.IdentificacaoTransmissor = TransmissaoHelper.ObterIdentificacaoTransmissor(eSocialControle.Empresa);
            lote.EnvioLoteEventos = envio;
            // The Id must be set before signing, because ObterXmlAssinado receives it next to the
            // event.
            evento.EventoReaberturaEventoPeriodico.Id = TransmissaoHelper.ObterId(eSocialControle);

            var certificado = TransmissaoHelper.ObterCertificado(eSocialControle.Empresa);
            Transmitir(ObterXmlAssinado(lote, evento.EventoReaberturaEventoPeriodico.Id, evento, certificado), eSocialControle, certificado);
        }
    }
}
