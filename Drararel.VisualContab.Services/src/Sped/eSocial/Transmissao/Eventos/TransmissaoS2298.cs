/*
 * Builds and sends one reinstatement event for the record an ESocialControle points to.
 * ObterEvento reads the reinstatement id from ChaveSecundaria and loads the company and that
 * record. It fills the employer, identification, link and reinstatement blocks through
 * TransmissaoHelper, taking the worker from the record itself. Processar batches the event with
 * employer and transmitter identification, sets its Id, signs it with the company certificate and
 * sends it through the inherited Transmitir.
 */
using Drararel.Framework.Constants;
using Drararel.Framework.Utils;
using Drararel.VisualContab.Services.Geral;
using System;
using System.Threading.Tasks;
using Drararel.VisualContab.DomainModel;
using Drararel.VisualContab.Domain;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.eSocial.S2298;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.Services.Sped.eSocial.Interfaces;


namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public class TransmissaoS2298 : GenericTransmissaoESocial<Xml_S2298>, ITransmissao
    {
        private readonly IGeralService geralService;
        private readonly IFolhaPagamentoService folhaService;
        private readonly IESocialService spedService;

        public TransmissaoS2298(IESocialService spedService, IGeralService geralService, IFolhaPagamentoService folhaService) : base(spedService)
        {
            this.geralService = geralService;
            this.folhaService = folhaService;
            this.spedService = spedService;
        }

        public T ObterEvento<T>(ESocialControle eSocialControle)
        {
            var reintegracaoId = eSocialControle.ChaveSecundaria.ToInt32();

            // A key that yields 0 throws before anything is loaded, so no company or reinstatement
            // lookup is made for it.
            if (reintegracaoId == 0) throw new ArgumentNullException();

            var empresa = geralService.GetEmpresaById(eSocialControle.EmpresaId);
            var reintegracao = folhaService.GetReintegracaoById(reintegracaoId);

            Xml_S2298 retorno = new Xml_S2298();

            // Init runs before every other TransmissaoHelper call, here and in Processar, which
            // uses the helper only after this method returns.
            TransmissaoHelper.Init(this.spedService, this.geralService);
            retorno.EventoReintegracao.IdentificacaoEmpregador = TransmissaoHelper.ObterIdentificacaoEmpregador(empresa);
            retorno.EventoReintegracao.IdentificacaoEvento = TransmissaoHelper.ObterIdentificacaoEventoNaoPeriodico(eSocialControle, false);
            // The worker comes from the loaded reinstatement rather than a separate lookup, so
            // that record must carry it.
            retorno.EventoReintegracao.IdentificacaoVinculo = TransmissaoHelper.ObterIdentificacaoVinculo(reintegracao.Trabalhador);
            retorno.EventoReintegracao.InformacaoReintegracao = TransmissaoHelper.ObterInformacaoReintegracao(reintegracao);

            return (T)Convert.ChangeType(retorno, typeof(T));
        }
        public async Task Processar(ESocialControle eSocialControle)
        {
            var xml_S2298 = ObterEvento<Xml_S2298>(eSocialControle);

            Lote lote = new Lote();

            EnvioLoteEventos envioLoteEventos = new EnvioLoteEventos();
            envioLoteEventos.Grupo = "2";
            envioLoteEventos.IdentificacaoEmpregador = xml_S2298.EventoReintegracao.IdentificacaoEmpregador;
            envioLoteEventos.IdentificacaoTransmissor = TransmissaoHelper.ObterIdentificacaoTransmissor(eSocialControle.Empresa);
            lote.EnvioLoteEventos = envioLoteEventos;

            // The Id is set only after the event is built, and the same value is passed to
            // ObterXmlAssinado together with the event.
            xml_S2298.EventoReintegracao.Id = TransmissaoHelper.ObterId(eSocialControle);

            var certificado = TransmissaoHelper.ObterCertificado(eSocialControle.Empresa);
            var xml = ObterXmlAssinado(lote, xml_S2298.EventoReintegracao.Id, xml_S2298, certificado);

            Transmitir(xml, eSocialControle, certificado);
        }
    }
}
