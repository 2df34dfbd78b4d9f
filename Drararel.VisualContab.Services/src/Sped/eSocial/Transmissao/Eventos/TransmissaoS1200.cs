/*
 * Builds and sends the eSocial S-1200 remuneração event for one worker. ObterEvento resolves the
 * worker from the control's secondary key, as a sócio or as a funcionário depending on the control
 * Tipo. It derives flags from the company's latest enquadramento and from Tipo, then lets
 * TransmissaoHelper fill the employer, event, worker and demonstrativo groups of an Xml_S1200.
 * Processar wraps the event in a Lote with Grupo "3", assigns the event Id, signs it with the
 * company certificate and passes the XML to Transmitir.
 */
using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using Drararel.Framework.Utils;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.Domain.Geral;
using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.eSocial.S1200;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.Services.EscritaFiscal;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Sped.eSocial.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public class TransmissaoS1200 : GenericTransmissaoESocial<Xml_S1200>, ITransmissao
    {
        #region variaveis(s)
        private readonly IGeralService geralService;
        private readonly IFolhaPagamentoService folhaService;
        private readonly IEscritaFiscalService escritaService;
        private readonly IControleService controleService;
        #endregion

        #region construtores
        public TransmissaoS1200(IESocialService businessDataESocial, IGeralService geralService, IFolhaPagamentoService folhaService, IEscritaFiscalService escritaService, IControleService controleService) : base(businessDataESocial)
        {
            this.geralService = geralService;
            this.folhaService = folhaService;
            this.escritaService = escritaService;
            this.controleService = controleService;
        }
        #endregion

        #region metodo(s)
        public T ObterEvento<T>(ESocialControle eSocialControle)
        {
            int trabalhadorId = eSocialControle.ChaveSecundaria.ToInt32(0);

            // A key that yields 0 is rejected before any lookup runs.
            if (trabalhadorId == 0)
            {
                throw new ArgumentNullException("Codigo Trabalhador Inválido");
            }

            var empresa = geralService.GetEmpresaById(eSocialControle.EmpresaId);
            // Uses the latest enquadramento overall, not the one in force at the control period.
            // It must exist, since its fields are read without a null check.
            var enquadramentoAtual = empresa.Enquadramentos.OrderByDescending(w => w.Periodo).FirstOrDefault();

            // Classification 22 sets isRetificando, regime 31 sets isImportacaoConsignado, and
            // control Tipo 12 sets isImportacaoSimplificada. Tipo must have a value, because
            // .Value is read.
            var isRetificando = enquadramentoAtual.ClassificacaoTributariaId.GetValueOrDefault() == 22;

            bool isImportacaoConsignado = enquadramentoAtual.RegimeFederalId == 31;
            bool isImportacaoSimplificada = eSocialControle.Tipo.Value == 12;

            ITrabalhador trabalhador = null;
            // Tipo 2 looks the worker up as a sócio, with the company id first. Other types look
            // up a funcionário, with the worker id first.
            if (eSocialControle.Tipo.Value == 2)
            {
                trabalhador = folhaService.GetTrabalhadorBySocioId(eSocialControle.EmpresaId, trabalhadorId); 
            }
            else
            {
                trabalhador = folhaService.GetTrabalhadorByFuncionarioId(trabalhadorId, eSocialControle.EmpresaId);
            }

            var evento = new Xml_S1200();
            // Init receives all five services before the helper builds any group below.
            TransmissaoHelper.Init(geralService, folhaService, escritaService, businessDataESocial, controleService);

            evento.EventoRemuneracao.IdentificacaoEmpregador = TransmissaoHelper.ObterIdentificacaoEmpregador(empresa);

            // The third argument is true only for classification 22 when the regime is not 31.
            // Classification 22 with regime 31 passes false.
            evento.EventoRemuneracao.IdentificacaoEvento = TransmissaoHelper.ObterIdentificacaoEventoPeriodico(eSocialControle, true, isRetificando && !isImportacaoConsignado);
            evento.EventoRemuneracao.IdentificacaoTrabalhador = TransmissaoHelper.ObterIdentificacaoTrabalhador(eSocialControle, trabalhador, isImportacaoSimplificada);
            evento.EventoRemuneracao.DemonstrativoValorDevido = TransmissaoHelper.ObterDemonstrativoValorDevido(eSocialControle, trabalhador);

            return (T)Convert.ChangeType(evento, typeof(T));
        }
        public async Task Processar(ESocialControle eSocialControle)
        {
            var tabela = this.ObterEvento<Xml_S1200>(eSocialControle);
            var lote = new Lote();
            var envioLoteEventos = new EnvioLoteEventos();

            envioLoteEventos.IdentificacaoEmpregador = tabela.EventoRemuneracao.IdentificacaoEmpregador;
            envioLoteEventos.Grupo = "3";
            envioLoteEventos.IdentificacaoTransmissor = TransmissaoHelper.ObterIdentificacaoTransmissor(eSocialControle.Empresa);

            lote.EnvioLoteEventos = envioLoteEventos;

            // The Id is assigned after the event is built and before signing, and ObterXmlAssinado
            // receives it with the event.
            tabela.EventoRemuneracao.Id = TransmissaoHelper.ObterId(eSocialControle);

            var certificado = TransmissaoHelper.ObterCertificado(eSocialControle.Empresa);
            var xml = ObterXmlAssinado(lote, tabela.EventoRemuneracao.Id, tabela, certificado);

            this.Transmitir(xml, eSocialControle, certificado);
        }


        #endregion
    }
}
