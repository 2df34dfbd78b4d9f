/*
 * Builds and transmits an Xml_S2399 event from one ESocialControle record, taking the same path as
 * the other Transmissao classes. ObterEvento loads the company and the worker, initialises
 * TransmissaoHelper and fills the event. Processar wraps the event in a group-2 Lote, assigns the
 * Id, signs with the company certificate and calls Transmitir. Unlike the S2306 builder, it
 * derives a flag for the event identification from the company's most recent Enquadramento, and it
 * passes the control record's DataEvento to the termination section.
 */
using Drararel.Framework.Utils;
using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.eSocial.S2399;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Sped.eSocial.Interfaces;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public class TransmissaoS2399 : GenericTransmissaoESocial<Xml_S2399>, ITransmissao
    {
        private readonly IGeralService geralService;
        private readonly IESocialService spedService;
        private readonly IFolhaPagamentoService folhaPagamentoService;

        public TransmissaoS2399(IESocialService spedService, IGeralService geralService, IFolhaPagamentoService folhaPagamentoService) : base(spedService)
        {
            this.geralService = geralService;
            this.spedService = spedService;
            this.folhaPagamentoService = folhaPagamentoService;
        }

        public T ObterEvento<T>(ESocialControle eSocialControle)
        {
            // A ChaveSecundaria that converts to zero stops the build with an exception before the
            // company or the worker is loaded.
            int HistoricoCargoId = ConvertUtils.ToInt32(eSocialControle.ChaveSecundaria, 0);
            if (HistoricoCargoId == 0)
                throw new ArgumentNullException();

            var empresa = geralService.GetEmpresaById(eSocialControle.EmpresaId);
            var trabalhador = folhaPagamentoService.GetTrabalhadorBySocioId(eSocialControle.EmpresaId, HistoricoCargoId);
            // Both flags read the Enquadramento with the greatest Periodo, so the company is
            // expected to have at least one; on an empty list FirstOrDefault yields null and the
            // property access throws.
            bool isMei = empresa.Enquadramentos.OrderByDescending(w => w.Periodo).FirstOrDefault().ClassificacaoTributariaId == 22;
            bool isMicroempresa = empresa.Enquadramentos.OrderByDescending(w => w.Periodo).FirstOrDefault().RegimeFederalId == 31;

            var evt = new Xml_S2399();

            TransmissaoHelper.Init(spedService, geralService);

            evt.EventoTrabalhadorSemVinculoTermino.IdentificacaoEmpregador = TransmissaoHelper.ObterIdentificacaoEmpregador(empresa);
            // Worked through: a latest Enquadramento with ClassificacaoTributariaId 22 and
            // RegimeFederalId 31 gives true && false, so false is passed. With 22 and any other
            // regime, true is passed, and any other classification gives false.
            evt.EventoTrabalhadorSemVinculoTermino.IdentificacaoEventoPeriodico = TransmissaoHelper.ObterIdentificacaoEventoNaoPeriodico(eSocialControle, isMei && !isMicroempresa);
            evt.EventoTrabalhadorSemVinculoTermino.IdentificacaoTrabalhadorSemVinculo = TransmissaoHelper.ObterIdentificacaoSemVinculo(trabalhador);
            evt.EventoTrabalhadorSemVinculoTermino.InformacaoTrabalhadorSemVinculoTermino = TransmissaoHelper.ObterInformacaoTrabalhadorSemVinculoTermino(trabalhador, eSocialControle.DataEvento);

            return (T)Convert.ChangeType(evt, typeof(T));
        }

        public async Task Processar(ESocialControle eSocialControle)
        {
            var objXml = ObterEvento<Xml_S2399>(eSocialControle);

            var lote = new Lote();
            var lotes = new EnvioLoteEventos();
            lotes.IdentificacaoEmpregador = objXml.EventoTrabalhadorSemVinculoTermino.IdentificacaoEmpregador;
            lotes.Grupo = "2"; // Fixo 2
            lotes.IdentificacaoTransmissor = TransmissaoHelper.ObterIdentificacaoTransmissor(eSocialControle.Empresa);
            lote.EnvioLoteEventos = lotes;

            // The Id is assigned here, after ObterEvento, and is passed to ObterXmlAssinado
            // together with the event object.
            objXml.EventoTrabalhadorSemVinculoTermino.Id = TransmissaoHelper.ObterId(eSocialControle);
            var certificado = TransmissaoHelper.ObterCertificado(eSocialControle.Empresa);
            var Xml = ObterXmlAssinado(lote, objXml.EventoTrabalhadorSemVinculoTermino.Id, objXml, certificado);
            Transmitir(Xml, eSocialControle, certificado);
        }
    }
}
