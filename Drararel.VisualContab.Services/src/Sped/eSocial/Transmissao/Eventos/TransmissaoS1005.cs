/*
 * Builds the establishment table event for a control record and sends it. ObterEvento loads the
 * company with its enquadramento valid for the control period and initialises the shared helper.
 * It then fills the employer, event identification and establishment data through that helper.
 * Processar wraps the event in a batch with employer and transmitter identification, assigns the
 * event Id, signs it with the company certificate and transmits it.
 */
using static Drararel.Framework.Core.Enumerador.Enumeradores;
using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Utils;
using Drararel.Framework.Utils;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.eSocial.S1005;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Sped.eSocial.Interfaces;
using Drararel.VisualContab.Services.Sped.eSocial.Services;
using System;
using System.Threading.Tasks;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    /// <summary>
    /// Builds the establishment table event, then batches, signs and transmits it.
    /// </summary>
    public class TransmissaoS1005 : GenericTransmissaoESocial<Xml_S1005>, ITransmissao
    {
        #region Services
        private readonly IGeralService geralService;
        private readonly IESocialService spedService;
        private readonly IFolhaPagamentoService folhaPagamentoService;
        #endregion Services

        public TransmissaoS1005(IESocialService spedService, IGeralService geralService, IFolhaPagamentoService folhaPagamentoService)
            : base(spedService)
        {

            this.geralService = geralService;
            this.spedService = spedService;
            this.folhaPagamentoService = folhaPagamentoService;
        }

        /// <summary>
        /// The company is looked up by id and period rather than taken from
        /// eSocialControle.Empresa. So the employer identification here and the transmitter and
        /// certificate in Processar can come from different company objects.
        /// </summary>
        public T ObterEvento<T>(ESocialControle eSocialControle)
        {
            // Pega a empresa
            var empresa = geralService.GetEmpresaByIdEnquadramentoValido(eSocialControle.EmpresaId, eSocialControle.Periodo);

            // Cria e prepara o evento
            Xml_S1005 evento = new Xml_S1005();
            // The payroll service is passed because the establishment data builder reads payroll
            // information through the helper.
            TransmissaoHelper.Init(spedService, geralService,folhaPagamentoService);

            evento.EventoTabelaEstabelecimento.IdentificacaoEmpregador = TransmissaoHelper.ObterIdentificacaoEmpregador(empresa);
            evento.EventoTabelaEstabelecimento.IdentificacaoEvento = TransmissaoHelper.ObterIdentificacaoEvento(eSocialControle);
            // Establishment data is built from both the control record and the looked-up company,
            // after Init has supplied the helper with its services.
            evento.EventoTabelaEstabelecimento.InformacoesEstabelecimento = TransmissaoHelper.ObterInformacaoEstabelecimentoLotacao(eSocialControle, empresa);
 
            // ChangeType succeeds only when T is Xml_S1005 or a type the event converts to; any
            // other T throws InvalidCastException.
            return (T)Convert.ChangeType(evento, typeof(T));
        }

        /// <summary>
        /// There is no await here, so building, signing and Transmitir all run before the returned
        /// task completes. Exceptions are carried by that task.
        /// </summary>
        public async Task Processar(ESocialControle eSocialControle)
        {
            var evento = ObterEvento<Xml_S1005>(eSocialControle);
            var lote = new DomainModel.eSocial.Lote();
            var envioLote = new DomainModel.eSocial.EnvioLoteEventos();
            envioLote.IdentificacaoEmpregador = evento.EventoTabelaEstabelecimento.IdentificacaoEmpregador;
            // This identification is filled but never used; the batch keeps the one taken from the
            // event.
            var identificacaoEmpregador = new DomainModel.eSocial.IdentificacaoEmpregador();
            identificacaoEmpregador.NumeroInscricao = StringUtils.SomenteNumeros(eSocialControle.Empresa.Cnpj);
            identificacaoEmpregador.TipoInscricao = (TipoInscricaoESocial)ConvertUtils.ToTipoInscricaoESocial(eSocialControle.Empresa.TipoInscricaoId);
            envioLote.IdentificacaoTransmissor = TransmissaoHelper.ObterIdentificacaoTransmissor(eSocialControle.Empresa);
            // The same certificate object is used both to sign the batch and by Transmitir.
            var certificado = TransmissaoHelper.ObterCertificado(eSocialControle.Empresa);
            lote.EnvioLoteEventos = envioLote;

            // The Id must be set before ObterXmlAssinado, which signs the element referenced by
            // this Id.
            evento.EventoTabelaEstabelecimento.Id = TransmissaoHelper.ObterId(eSocialControle);
            Transmitir(ObterXmlAssinado(lote, evento.EventoTabelaEstabelecimento.Id, evento, certificado), eSocialControle, certificado);
        }
    }
}
