/*
 * Builds and sends the eSocial S-1260 comercialização da produção rural event for the company of a
 * control record. ObterEvento reads the company's latest enquadramento to decide the rectification
 * flag. TransmissaoHelper then fills the employer, event and rural production groups of an
 * Xml_S1260 from the control. Processar wraps the event in a Lote with Grupo "3", assigns the Id,
 * signs it with the company certificate and passes it to Transmitir.
 */
using Drararel.Framework.Core.Encyption;
using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using Drararel.Framework.Core.Utils;
using Drararel.Framework.Utils;
using Drararel.VisualContab.Domain.Geral;
using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.eSocial.S1260;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DomainModel.MovimentacaoFiscal;
using Drararel.VisualContab.Services.EscritaFiscal;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Sped.eSocial.Interfaces;
using Drararel.VisualContab.Services.MovimentacaoFiscal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public class TransmissaoS1260 : GenericTransmissaoESocial<Xml_S1260>, ITransmissao
    {
        #region variaveis(s)
        private readonly IGeralService geralService;
        private readonly IESocialService spedService;
        private readonly IEscritaFiscalService escritaFiscalService;
        #endregion

        #region construtores
        /// <summary>
        /// spedService is given both to the base constructor and to the field that ObterEvento
        /// passes to TransmissaoHelper.Init.
        /// </summary>
        public TransmissaoS1260(IESocialService spedService, IGeralService geralService, IEscritaFiscalService escritaFiscalService) : base(spedService)
        {
            this.geralService = geralService;
            this.escritaFiscalService = escritaFiscalService;
            this.spedService = spedService;
        }
        #endregion

        #region metodo(s)
        public T ObterEvento<T>(ESocialControle eSocialControle)
        {
            // The company is loaded only for its enquadramentos, and the latest one must exist.
            // The employer identification below comes from the control's own Empresa.
            var empresa = geralService.GetEmpresaById(eSocialControle.EmpresaId);
            var enquadramentoAtual = empresa.Enquadramentos.OrderByDescending(w => w.Periodo).FirstOrDefault();

            // Classification 22 gives true, and the flag is passed as the fourth argument of
            // ObterIdentificacaoEventoPeriodico.
            var isRetificando = enquadramentoAtual.ClassificacaoTributariaId.GetValueOrDefault() == 22;

            var evento = new Xml_S1260();
            // Init receives the three services before any helper call below.
            TransmissaoHelper.Init(spedService, geralService, escritaFiscalService);

            evento.EventoComercializacaoProducaoRural.IdentificacaoEmpregador = TransmissaoHelper.ObterIdentificacaoEmpregador(eSocialControle.Empresa);

            evento.EventoComercializacaoProducaoRural.IdentificacaoEvento = TransmissaoHelper.ObterIdentificacaoEventoPeriodico(eSocialControle, true, false, isRetificando);

            evento.EventoComercializacaoProducaoRural.InformacaoComercializacaoProducaoRural = TransmissaoHelper.ObterInformacaoComercializacaoProducaoRural(eSocialControle);

            return (T)Convert.ChangeType(evento, typeof(T));
        }
        public async Task Processar(ESocialControle eSocialControle)
        {
            var tabela = this.ObterEvento<Xml_S1260>(eSocialControle);
            var lote = new Lote();
            var envioLoteEventos = new EnvioLoteEventos();

            envioLoteEventos.IdentificacaoEmpregador = tabela.EventoComercializacaoProducaoRural.IdentificacaoEmpregador;
            envioLoteEventos.Grupo = "3";
            envioLoteEventos.IdentificacaoTransmissor = TransmissaoHelper.ObterIdentificacaoTransmissor(eSocialControle.Empresa);

            lote.EnvioLoteEventos = envioLoteEventos;

            // The Id is assigned before signing, and ObterXmlAssinado receives it together with
            // the event.
            tabela.EventoComercializacaoProducaoRural.Id = TransmissaoHelper.ObterId(eSocialControle);

            var certificado = TransmissaoHelper.ObterCertificado(eSocialControle.Empresa);
            var xml = ObterXmlAssinado(lote, tabela.EventoComercializacaoProducaoRural.Id, tabela, certificado);


            this.Transmitir(xml, eSocialControle, certificado);
        }

        #endregion
    }
}
