/*
 * Builds and transmits an Xml_S3000 event, whose content sits under the EventoExclusao section,
 * for one ESocialControle record. ObterEvento needs only the company, so there is no worker
 * service and no ChaveSecundaria check. Both the event identification and the exclusion details
 * come straight from the control record through TransmissaoHelper. Processar follows the shared
 * sequence: wrap the event in a group-2 Lote, set the Id, load the certificate, sign and call
 * Transmitir.
 */
using Drararel.Framework.Utils;
using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.eSocial.S3000;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Sped.eSocial.Interfaces;
using System;
using System.Threading.Tasks;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public class TransmissaoS3000 : GenericTransmissaoESocial<Xml_S3000>, ITransmissao
    {
        private readonly IGeralService geralService;
        private readonly IESocialService spedService;

        public TransmissaoS3000(IESocialService spedService, IGeralService geralService) : base(spedService)
        {
            this.geralService = geralService;
            this.spedService = spedService;
        }

        public T ObterEvento<T>(ESocialControle eSocialControle)
        {
            var empresa = geralService.GetEmpresaById(eSocialControle.EmpresaId);

            var evt = new Xml_S3000();

            TransmissaoHelper.Init(spedService, geralService);

            evt.EventoExclusao.IdentificacaoEmpregador = TransmissaoHelper.ObterIdentificacaoEmpregador(empresa);
            // Uses ObterIdentificacaoEvento rather than the non-periodic variant called by the
            // S2306 and S2399 builders, so no flag is passed here.
            evt.EventoExclusao.IdentificacaoEvento = TransmissaoHelper.ObterIdentificacaoEvento(eSocialControle);
            evt.EventoExclusao.InformacaoExclusao = TransmissaoHelper.ObterInformacaoExclusao(eSocialControle);

            // Processar asks for T = Xml_S3000, the runtime type of evt, so ChangeType returns
            // that same instance.
            return (T)Convert.ChangeType(evt, typeof(T));
        }

        public async Task Processar(ESocialControle eSocialControle)
        {
            var objXml = ObterEvento<Xml_S3000>(eSocialControle);

            var lote = new Lote();
            var lotes = new EnvioLoteEventos();
            lotes.IdentificacaoEmpregador = objXml.EventoExclusao.IdentificacaoEmpregador;
            lotes.Grupo = "2"; // Fixo 2
            lotes.IdentificacaoTransmissor = TransmissaoHelper.ObterIdentificacaoTransmissor(eSocialControle.Empresa);
            lote.EnvioLoteEventos = lotes;

            objXml.EventoExclusao.Id = TransmissaoHelper.ObterId(eSocialControle);
            var certificado = TransmissaoHelper.ObterCertificado(eSocialControle.Empresa);
            var Xml = ObterXmlAssinado(lote, objXml.EventoExclusao.Id, objXml, certificado);
            Transmitir(Xml, eSocialControle, certificado);
        }
    }
}
