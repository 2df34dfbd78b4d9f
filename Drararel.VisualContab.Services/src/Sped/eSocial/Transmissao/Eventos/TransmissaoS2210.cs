/*
 * Builds a work accident communication event from the CAT record that the control record's
 * secondary key points to, then sends it in a group "2" batch signed with the company certificate.
 * ObterEvento loads the company and the CAT and takes the bond identification from the CAT's own
 * worker. Processar sets the Id, then signs and transmits.
 */
using Drararel.Framework.Utils;
using Drararel.VisualContab.DomainModel.Geral;
using System;
using System.Threading.Tasks;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public class TransmissaoS2210 : Interfaces.GenericTransmissaoESocial<DomainModel.eSocial.S2210.Xml_S2210>, Interfaces.ITransmissao
    {
        private readonly Geral.IGeralService geralService;
        private readonly IFolhaPagamentoService folhaService;
        private readonly IESocialService spedService;

        public TransmissaoS2210(IESocialService spedService, Geral.IGeralService geralService, IFolhaPagamentoService folhaService) : base(spedService)
        {
            this.geralService = geralService;
            this.folhaService = folhaService;
            this.spedService = spedService;
        }

        public T ObterEvento<T>(DomainModel.eSocial.Controle.ESocialControle eSocialControle)
        {
            // The key is read as the CAT id.
            int chaveSecundaria = ConvertUtils.ToInt32(eSocialControle.ChaveSecundaria);
            // A key that converts to 0 throws ArgumentNullException before the lookups.
            if (chaveSecundaria == 0)
                throw new ArgumentNullException();

            var empresa = geralService.GetEmpresaById(eSocialControle.EmpresaId);
            // The CAT is requested with TipoRegistro.Inclusao.
            var cat = folhaService.GetCATById(chaveSecundaria, Drararel.Framework.Core.Enumerador.Enumeradores.TipoRegistro.Inclusao);

            var evento = new DomainModel.eSocial.S2210.Xml_S2210();

            TransmissaoHelper.Init(spedService, geralService);
            evento.EventoCAT.IdentificacaoEvento = TransmissaoHelper.ObterIdentificacaoEventoNaoPeriodico(eSocialControle, false);
            evento.EventoCAT.IdentificacaoEmpregador = TransmissaoHelper.ObterIdentificacaoEmpregador(empresa);
            // The bond comes from cat.Trabalhador, so the CAT must be loaded with its worker; no
            // separate worker lookup is made.
            evento.EventoCAT.IdentificacaoVinculo = TransmissaoHelper.ObterIdentificacaoVinculo(cat.Trabalhador);
            evento.EventoCAT.ComunicacaoAcidenteTrabalho = TransmissaoHelper.ObterCAT(cat);

            // Returns the event itself when T is exactly Xml_S2210.
            return (T)Convert.ChangeType(evento, typeof(T));
        }

        public async Task Processar(DomainModel.eSocial.Controle.ESocialControle eSocialControle)
        {
            var evento = ObterEvento<DomainModel.eSocial.S2210.Xml_S2210>(eSocialControle);
            var lote = new DomainModel.eSocial.Lote();
            var envio = new DomainModel.eSocial.EnvioLoteEventos();
            envio.IdentificacaoEmpregador = evento.EventoCAT.IdentificacaoEmpregador;
            envio.IdentificacaoTransmissor = TransmissaoHelper.ObterIdentificacaoTransmissor(eSocialControle.Empresa);
            envio.Grupo = "2";
            lote.EnvioLoteEventos = envio;

            // The Id is set only here, after ObterEvento, and before the certificate is fetched
            // and the event signed.
            evento.EventoCAT.Id = TransmissaoHelper.ObterId(eSocialControle);
            var certificado = TransmissaoHelper.ObterCertificado(eSocialControle.Empresa);
            Transmitir(ObterXmlAssinado(lote, evento.EventoCAT.Id, evento, certificado), eSocialControle, certificado);
        }
    }
}
