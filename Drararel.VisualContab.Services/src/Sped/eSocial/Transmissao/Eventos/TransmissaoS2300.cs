/*
 * Builds and sends one event starting a worker without an employment link, with the worker loaded
 * by the partner id in ChaveSecundaria. ObterEvento loads the company and that worker, then fills
 * the employer, identification, worker and start-information blocks through TransmissaoHelper.
 * Processar batches the event with employer and transmitter identification, sets its Id, signs it
 * with the company certificate and sends it through the inherited Transmitir.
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
using Drararel.VisualContab.DomainModel.eSocial.S2300;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.Services.FolhaPagamento;
using Drararel.VisualContab.Services.Sped.eSocial.Interfaces;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public class TransmissaoS2300 : GenericTransmissaoESocial<Xml_S2300>, ITransmissao
    {
        private readonly IGeralService geralService;
        private readonly IESocialService spedService;
        private readonly IFolhaPagamentoService folhaPagamentoService;

        public TransmissaoS2300(IESocialService spedService, IGeralService geralService, IFolhaPagamentoService folhaPagamentoService) : base(spedService)
        {
            this.geralService = geralService;
            this.spedService = spedService;
            this.folhaPagamentoService = folhaPagamentoService;
        }

        public T ObterEvento<T>(ESocialControle eSocialControle)
        {
            int socioId = eSocialControle.ChaveSecundaria.ToInt32();

            // A zero partner id throws before the company or worker is loaded.
            if (socioId == 0) throw new ArgumentNullException();

            var empresa = geralService.GetEmpresaById(eSocialControle.EmpresaId);
            // The partner lookup takes the company id first and the partner id second.
            var trabalhador = folhaPagamentoService.GetTrabalhadorBySocioId(eSocialControle.EmpresaId,socioId);

            Xml_S2300 retorno = new Xml_S2300();

            // Init comes before every other helper call here and before the ones Processar makes
            // after this method returns.
            TransmissaoHelper.Init(this.spedService, this.geralService);
            retorno.EventoTrabalhadorSemVinculoInicio.IdentificacaoEmpregador = TransmissaoHelper.ObterIdentificacaoEmpregador(empresa);
            retorno.EventoTrabalhadorSemVinculoInicio.IdentificacaoEvento = TransmissaoHelper.ObterIdentificacaoEventoNaoPeriodico(eSocialControle, false);
            // This event carries a full worker block instead of a link identification block.
            retorno.EventoTrabalhadorSemVinculoInicio.Trabalhador = TransmissaoHelper.ObterTrabalhador(trabalhador);            
            // The start information also takes the control record's Periodo and TipoAmbiente, and
            // the company.
            retorno.EventoTrabalhadorSemVinculoInicio.InformacaoTrabalhadorSemVinculoInicio = TransmissaoHelper.ObterInformacaoTrabalhadorSemVinculoInicio(trabalhador, eSocialControle.Periodo, eSocialControle.TipoAmbiente, empresa);

            return (T)Convert.ChangeType(retorno, typeof(T));
        }

        public async Task Processar(ESocialControle eSocialControle)
        {
            var xml_S2300 = ObterEvento<Xml_S2300>(eSocialControle);

            Lote lote = new Lote();

            EnvioLoteEventos envioLoteEventos = new EnvioLoteEventos();
            envioLoteEventos.IdentificacaoEmpregador = xml_S2300.EventoTrabalhadorSemVinculoInicio.IdentificacaoEmpregador;
            envioLoteEventos.Grupo = "2";
            envioLoteEventos.IdentificacaoTransmissor = TransmissaoHelper.ObterIdentificacaoTransmissor(eSocialControle.Empresa);
            lote.EnvioLoteEventos = envioLoteEventos;

            // The Id is set after the event is built and before signing, and ObterXmlAssinado
            // receives the same value.
            xml_S2300.EventoTrabalhadorSemVinculoInicio.Id = TransmissaoHelper.ObterId(eSocialControle);

            var certificado = TransmissaoHelper.ObterCertificado(eSocialControle.Empresa);
            var xml = ObterXmlAssinado(lote, xml_S2300.EventoTrabalhadorSemVinculoInicio.Id, xml_S2300, certificado);

            Transmitir(xml, eSocialControle, certificado);
        }
    }
}
