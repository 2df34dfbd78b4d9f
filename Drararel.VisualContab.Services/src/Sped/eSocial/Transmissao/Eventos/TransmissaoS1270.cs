/*
 * Builds and sends the eSocial S-1270 event for contratação de avulsos não portuários. ObterEvento
 * does no database lookup of its own. Once TransmissaoHelper is initialised, it fills the employer
 * identification, event identification and remuneração group of an Xml_S1270 from the control
 * record. Processar wraps the event in a Lote with Grupo "3", assigns the Id, signs it with the
 * company certificate and passes it to Transmitir.
 */
using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extender;
using Drararel.Framework.Core.Extensions;
using Drararel.Framework.Core.Utils;
using Drararel.VisualContab.Domain.Geral;
using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.eSocial.S1270;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DomainModel.MovimentacaoFiscal;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.MovimentacaoFiscal;
using Drararel.VisualContab.Services.Sped.eSocial.Interfaces;
using System;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public class TransmissaoS1270 : GenericTransmissaoESocial<Xml_S1270>, ITransmissao
    {
        #region variaveis(s)
        private readonly IESocialService spedService;
        private readonly IGeralService geralService;
        #endregion

        #region construtores
        /// <summary>
        /// spedService goes to the base constructor and also to the field used for
        /// TransmissaoHelper.Init.
        /// </summary>
        public TransmissaoS1270(IESocialService spedService, IGeralService geralService) : base(spedService)
        {
            this.geralService = geralService;
            this.spedService = spedService;
        }
        #endregion

        #region metodo(s)
        public T ObterEvento<T>(ESocialControle eSocialControle)
        {
            var evento = new Xml_S1270();
            // Init has to run before the helper builds the groups below.
            TransmissaoHelper.Init(spedService, geralService);

            evento.EventoContratacaoAvulsoNaoPortuario.IdentificacaoEmpregador = TransmissaoHelper.ObterIdentificacaoEmpregador(eSocialControle.Empresa);
            // The second argument is false here, while S-1200, S-1210 and S-1260 pass true, and no
            // rectification flag is computed for this event.
            evento.EventoContratacaoAvulsoNaoPortuario.IdentificacaoEvento = TransmissaoHelper.ObterIdentificacaoEventoPeriodico(eSocialControle, false);

            evento.EventoContratacaoAvulsoNaoPortuario.RemuneracaoAvulsoNaoPortuario = TransmissaoHelper.ObterRemuneracaoAvulso(eSocialControle);

            // When T is Xml_S1270, Convert.ChangeType returns the same object that Processar goes
            // on to sign.
            return (T)Convert.ChangeType(evento, typeof(T));
        }
        public async Task Processar(ESocialControle eSocialControle)
        {
            var tabela = this.ObterEvento<Xml_S1270>(eSocialControle);
            var lote = new Lote();
            var envioLoteEventos = new EnvioLoteEventos();
            envioLoteEventos.IdentificacaoEmpregador = tabela.EventoContratacaoAvulsoNaoPortuario.IdentificacaoEmpregador;
            envioLoteEventos.Grupo = "3";
            envioLoteEventos.IdentificacaoTransmissor = TransmissaoHelper.ObterIdentificacaoTransmissor(eSocialControle.Empresa);

            lote.EnvioLoteEventos = envioLoteEventos;

            // The Id is set after the event is built and before ObterXmlAssinado, which receives
            // it with the event and the certificate.
            tabela.EventoContratacaoAvulsoNaoPortuario.Id = TransmissaoHelper.ObterId(eSocialControle);

            var certificado = TransmissaoHelper.ObterCertificado(eSocialControle.Empresa);
            var xml = ObterXmlAssinado(lote, tabela.EventoContratacaoAvulsoNaoPortuario.Id, tabela, certificado);

            this.Transmitir(xml, eSocialControle, certificado);
        }
        #endregion
    }
}
