/*
 * Builds and sends one toxicological exam event for the record an ESocialControle points to.
 * ObterEvento loads the company and the exam named by ChaveSecundaria, and takes the worker from
 * the exam itself. It fills the event's identification, employer, link and exam blocks through
 * TransmissaoHelper. Processar then puts the event in a batch with employer and transmitter
 * identification, sets its Id, signs it with the company certificate and sends it with the
 * inherited Transmitir.
 */
using Drararel.Framework.Constants;
using Drararel.Framework.Utils;
using Drararel.VisualContab.DataAccess;
using Drararel.VisualContab.DataAccess.Interfaces;
using Drararel.VisualContab.Services.FolhaPagamento;
using Drararel.VisualContab.Services.Geral;
using System;
using System.Threading.Tasks;
using Drararel.VisualContab.DomainModel;
using Drararel.VisualContab.Domain;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.FolhaPagamento.Eventos;
using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.eSocial.S2220;
using Drararel.VisualContab.DomainModel.eSocial.S2220.AsoIdeSetorList;
using Drararel.VisualContab.Services.Sped.eSocial.Interfaces;
using Drararel.VisualContab.DomainModel.eSocial.S2221;
using Drararel.VisualContab.DomainModel.eSocial.S2230;
using Drararel.VisualContab.DomainModel.eSocial.S2299;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public class TransmissaoS2221 : GenericTransmissaoESocial<Xml_S2221>, ITransmissao
    {
        private readonly IGeralService geralService;
        private readonly IExameToxicologicoService exameToxicologicoService;
        private readonly IESocialService spedService;

        /// <summary>
        /// Only IGeralService and IESocialService reach TransmissaoHelper.Init; the exam service is
        /// used just to load the record.
        /// </summary>
        public TransmissaoS2221(IESocialService spedService, IGeralService geralService, IExameToxicologicoService exameToxicologicoService) : base(spedService)
        {
            this.geralService = geralService;
            this.spedService = spedService;
            this.exameToxicologicoService = exameToxicologicoService;
        }

        public T ObterEvento<T>(ESocialControle eSocialControle)
        {
            var empresa = geralService.GetEmpresaById(eSocialControle.EmpresaId);
            var toxicologico = exameToxicologicoService.GetById(eSocialControle.ChaveSecundaria.ToInt32());
            // No separate worker lookup is made: the worker is the one reached through the loaded
            // exam, so the event depends on that record carrying it.
            var trabalhador = toxicologico.Trabalhador;

            Xml_S2221 retorno = new Xml_S2221();
            // Init must come before the helper calls below and before those Processar makes after
            // this method returns.
            TransmissaoHelper.Init(this.spedService, this.geralService);
            retorno.EventoToxicologico.IdentificacaoEvento = TransmissaoHelper.ObterIdentificacaoEventoNaoPeriodico(eSocialControle, false);
            retorno.EventoToxicologico.IdeEmpregador = TransmissaoHelper.ObterIdentificacaoEmpregador(empresa);
            retorno.EventoToxicologico.IdeVinculo = TransmissaoHelper.ObterIdentificacaoVinculo(trabalhador);
            retorno.EventoToxicologico.ExameToxicologico = TransmissaoHelper.ObterExameToxicologico(toxicologico);

            return (T)Convert.ChangeType(retorno, typeof(T));
        }

        public async Task Processar(ESocialControle eSocialControle)
        {
            var xml_S2221 = ObterEvento<Xml_S2221>(eSocialControle);

            Lote lote = new Lote();

            EnvioLoteEventos envioLoteEventos = new EnvioLoteEventos();
            envioLoteEventos.IdentificacaoEmpregador = xml_S2221.EventoToxicologico.IdeEmpregador;
            envioLoteEventos.IdentificacaoTransmissor = TransmissaoHelper.ObterIdentificacaoTransmissor(eSocialControle.Empresa);
            envioLoteEventos.Grupo = "2";
            lote.EnvioLoteEventos = envioLoteEventos;

            // The Id is assigned only after the event is built and before signing, because the
            // same value is passed to ObterXmlAssinado together with the event.
            xml_S2221.EventoToxicologico.Id = TransmissaoHelper.ObterId(eSocialControle);

            var certificado = TransmissaoHelper.ObterCertificado(eSocialControle.Empresa);
            var xml = ObterXmlAssinado(lote, xml_S2221.EventoToxicologico.Id, xml_S2221, certificado);

            Transmitir(xml, eSocialControle, certificado);
        }
    }
}
