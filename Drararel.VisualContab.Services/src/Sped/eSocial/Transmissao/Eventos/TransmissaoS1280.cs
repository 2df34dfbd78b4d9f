/*
 * Builds one complementary periodic information event from a control record, then sends it in a
 * group "3" batch signed with the company certificate. Processar drives the flow. It first calls
 * ObterEvento, which initializes TransmissaoHelper with the three injected services and fills the
 * event's parts. Only after that does it assign the event Id, fetch the certificate, sign and
 * transmit.
 */
using Drararel.Framework.Core.Enumerador;
using Drararel.VisualContab.DomainModel.Geral;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public class TransmissaoS1280 : Interfaces.GenericTransmissaoESocial<DomainModel.eSocial.S1280.Xml_S1280>, Interfaces.ITransmissao
    {
        /// <summary>
        /// Kept here as well as passed to the base constructor, because ObterEvento hands it to
        /// TransmissaoHelper.Init.
        /// </summary>
        private readonly IESocialService spedService;
        private readonly Geral.IGeralService geralService;
        private readonly IFolhaPagamentoService folhaService;

        public TransmissaoS1280(IESocialService spedService, Geral.IGeralService geralService, IFolhaPagamentoService folhaService) : base(spedService)
        {
            this.geralService = geralService;
            this.folhaService = folhaService;
            this.spedService = spedService;
        }

        public T ObterEvento<T>(DomainModel.eSocial.Controle.ESocialControle eSocialControle)
        {
            var evento = new DomainModel.eSocial.S1280.Xml_S1280();

            // Init comes before every other helper call here and in Processar.
            TransmissaoHelper.Init(spedService, geralService, folhaService);
            evento.EventoInformacaoComplementarPeriodico.IdentificacaoEmpregador = TransmissaoHelper.ObterIdentificacaoEmpregador(eSocialControle.Empresa);
            // Passes true here, where the S1298 and S1299 classes pass false.
            evento.EventoInformacaoComplementarPeriodico.IdentificacaoEvento = TransmissaoHelper.ObterIdentificacaoEventoPeriodico(eSocialControle, true);
            evento.EventoInformacaoComplementarPeriodico.InformacaoSubstituicaoPatronal = TransmissaoHelper.ObterInformacaoSubstituicaoPatronal(eSocialControle);

            // Picks the latest tax framing record whose Periodo is not after the control period,
            // and treats a null classification as 0. Example: records at periods 1 and 5 with a
            // control period of 3 make record 1 decide, and only a classification of 3 adds the
            // concomitant activity group.
            if (eSocialControle.Empresa.Enquadramentos.Where(w => w.Periodo <= eSocialControle.Periodo).OrderByDescending(x => x.Periodo).FirstOrDefault().ClassificacaoTributariaId.GetValueOrDefault() == 3)
                evento.EventoInformacaoComplementarPeriodico.InformacaoAtividadeConcomitante = TransmissaoHelper.ObterInformacaoAtividadeConcomitante(eSocialControle);

            // Returns the event itself when T is exactly Xml_S1280, as Processar asks; any other T
            // throws InvalidCastException unless the event type is IConvertible.
            return (T)Convert.ChangeType(evento, typeof(T));
        }

        public async Task Processar(DomainModel.eSocial.Controle.ESocialControle eSocialControle)
        {
            var evento = ObterEvento<DomainModel.eSocial.S1280.Xml_S1280>(eSocialControle);
            var lote = new DomainModel.eSocial.Lote();
            var envio = new DomainModel.eSocial.EnvioLoteEventos();

            envio.IdentificacaoEmpregador = evento.EventoInformacaoComplementarPeriodico.IdentificacaoEmpregador;
            envio.Grupo = "3";
            envio.IdentificacaoTransmissor = TransmissaoHelper.ObterIdentificacaoTransmissor(eSocialControle.Empresa);
            lote.EnvioLoteEventos = envio;
            // The Id is set only here, after ObterEvento, so an event taken straight from
            // ObterEvento has none.
            evento.EventoInformacaoComplementarPeriodico.Id = TransmissaoHelper.ObterId(eSocialControle);

            var certificado = TransmissaoHelper.ObterCertificado(eSocialControle.Empresa);
            Transmitir(ObterXmlAssinado(lote, evento.EventoInformacaoComplementarPeriodico.Id, evento, certificado), eSocialControle, certificado);
        }
    }
}
