/*
 * Builds and sends the eSocial S-1210 pagamento event for one beneficiary. ObterEvento resolves
 * the worker as a sócio or a funcionário from the control's secondary key and Tipo. For a
 * funcionário with a dismissal record, it copies the dismissal data onto the worker.
 * TransmissaoHelper then fills the employer, event and beneficiary groups of an Xml_S1210.
 * Processar wraps the event in a Lote with Grupo "3", assigns the Id, signs it with the company
 * certificate and passes it to Transmitir.
 */
using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using Drararel.Framework.Core.Utils;
using Drararel.Framework.Utils;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.Domain.Geral;
using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.eSocial.S1210;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DomainModel.MovimentacaoFiscal;
using Drararel.VisualContab.Services.EscritaFiscal;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.MovimentacaoFiscal;
using Drararel.VisualContab.Services.Sped.eSocial.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public class TransmissaoS1210 : GenericTransmissaoESocial<Xml_S1210>, ITransmissao
    {
        #region variaveis(s)
        private readonly IGeralService geralService;
        private readonly IFolhaPagamentoService folhaService;
        private readonly IEscritaFiscalService escritaService;
        private readonly IControleService controleService;
        #endregion

        #region construtores
        public TransmissaoS1210(IESocialService businessDataESocial, IGeralService geralService, IFolhaPagamentoService folhaService, IEscritaFiscalService escritaService, IControleService controleService) : base(businessDataESocial)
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
                throw new ArgumentNullException();
            }

            var empresa = geralService.GetEmpresaById(eSocialControle.EmpresaId);
            // Uses the latest enquadramento regardless of the control period. Classification 22
            // sets isRetificando, and the enquadramento must exist because it is read without a
            // null check.
            var enquadramentoAtual = empresa.Enquadramentos.OrderByDescending(w => w.Periodo).FirstOrDefault();

            var isRetificando = enquadramentoAtual.ClassificacaoTributariaId.GetValueOrDefault() == 22;

            ITrabalhador trabalhador = null;
            // Tipo 2 means a sócio, looked up with the company id first. Any other Tipo means a
            // funcionário, looked up with the worker id first.
            if (eSocialControle.Tipo.Value == 2)
            {
                trabalhador = folhaService.GetTrabalhadorBySocioId(eSocialControle.EmpresaId, trabalhadorId);
            }
            else
            {
                trabalhador = folhaService.GetTrabalhadorByFuncionarioId(trabalhadorId, eSocialControle.EmpresaId);

                // Only funcionários are checked for a dismissal record. When one exists, its date
                // and id are copied onto the worker, so ObterIdentificacaoBeneficiario receives
                // them.
                var demitido = folhaService.GetDemitidoById(eSocialControle.EmpresaId, trabalhadorId);
                if (demitido != null)
                {
                    trabalhador.DataDemissao = demitido.DataDemissao;
                    trabalhador.DemitidoId = demitido.DemitidoId;
                }
            }

            var evento = new Xml_S1210();
            TransmissaoHelper.Init(geralService, folhaService, escritaService, businessDataESocial, controleService);

            evento.EventoPagamento.IdentificacaoEmpregador = TransmissaoHelper.ObterIdentificacaoEmpregador(empresa);

            // Here isRetificando goes in the fourth argument with false in the third, whereas
            // S-1200 passes its flag third.
            evento.EventoPagamento.IdentificacaoEvento = TransmissaoHelper.ObterIdentificacaoEventoPeriodico(eSocialControle, true, false, isRetificando);

            evento.EventoPagamento.IdentificacaoBeneficiario = TransmissaoHelper.ObterIdentificacaoBeneficiario(eSocialControle, trabalhador);

            return (T)Convert.ChangeType(evento, typeof(T));
        }
        public async Task Processar(ESocialControle eSocialControle)
        {
            var tabela = this.ObterEvento<Xml_S1210>(eSocialControle);
            var lote = new Lote();
            var envioLoteEventos = new EnvioLoteEventos();

            envioLoteEventos.IdentificacaoEmpregador = tabela.EventoPagamento.IdentificacaoEmpregador;
            envioLoteEventos.Grupo = "3";
            envioLoteEventos.IdentificacaoTransmissor = TransmissaoHelper.ObterIdentificacaoTransmissor(eSocialControle.Empresa);

            lote.EnvioLoteEventos = envioLoteEventos;

            // The Id is set after the event is built and before ObterXmlAssinado, which receives
            // it with the event and the certificate.
            tabela.EventoPagamento.Id = TransmissaoHelper.ObterId(eSocialControle);

            var certificado = TransmissaoHelper.ObterCertificado(eSocialControle.Empresa);
            var xml = ObterXmlAssinado(lote, tabela.EventoPagamento.Id, tabela, certificado);

            this.Transmitir(xml, eSocialControle, certificado);
        }
        #endregion
    }
}
