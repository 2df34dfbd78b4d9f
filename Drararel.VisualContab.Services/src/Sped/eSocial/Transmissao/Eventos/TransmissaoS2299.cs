/*
 * Builds and sends one termination event for the employee an ESocialControle points to.
 * ObterEvento reads the employee id from ChaveSecundaria and loads the company and the worker.
 * From the company's latest Enquadramento it derives a flag that is passed into the event
 * identification. The employer, link and termination blocks come from TransmissaoHelper, which is
 * initialised with five services. Processar batches the event with employer and transmitter
 * identification, sets its Id, signs it with the company certificate and sends it through the
 * inherited Transmitir.
 */
using Drararel.Framework.Constants;
using Drararel.Framework.Utils;
using Drararel.VisualContab.DataAccess.Interfaces;
using Drararel.VisualContab.Services.EscritaFiscal;
using Drararel.VisualContab.Services.FolhaPagamento;
using Drararel.VisualContab.Services.Geral;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Drararel.VisualContab.DomainModel;
using Drararel.VisualContab.Domain;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.Domain.EscritaFiscal;
using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.eSocial.S2299;
using Drararel.VisualContab.Services.Sped.eSocial.Interfaces;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public class TransmissaoS2299 : GenericTransmissaoESocial<Xml_S2299>, ITransmissao
    {
        private readonly IGeralService geralService;
        private readonly IFolhaPagamentoService folhaService;
        private readonly IEscritaFiscalService escritaService;
        private readonly IControleService controleService;

        /// <summary>
        /// The IESocialService is passed only to the base. Init below reaches it through
        /// businessDataESocial, which this class does not declare, so it comes from the base class.
        /// </summary>
        public TransmissaoS2299(IESocialService businessDataESocial, IGeralService geralService,
            IFolhaPagamentoService folhaService, IEscritaFiscalService escritaService, IControleService controleService) : base(businessDataESocial)
        {
            this.geralService = geralService;
            this.folhaService = folhaService;
            this.controleService = controleService;
            this.escritaService = escritaService;
        }

        public T ObterEvento<T>(ESocialControle eSocialControle)
        {
            int funcionarioId = eSocialControle.ChaveSecundaria.ToInt32();

            // A zero employee id throws before the company is loaded.
            if (funcionarioId == 0) throw new ArgumentNullException();

            var empresa = geralService.GetEmpresaById(eSocialControle.EmpresaId);
            // Only the most recent Enquadramento by Periodo is used. If the company has none,
            // the flag is false.
            var flagOptanteSimplesNacional = empresa.Enquadramentos.OrderByDescending(w => w.Periodo).FirstOrDefault()?.ClassificacaoTributariaId.GetValueOrDefault() == 22;
            // Reads the same latest Enquadramento as the line above; with no entry, or a null
            // RegimeFederalId, the comparison is false.
            var flagOptanteSimplesNacionalExterno = empresa.Enquadramentos.OrderByDescending(w => w.Periodo).FirstOrDefault()?.RegimeFederalId == 31;
            var trabalhador = folhaService.GetTrabalhadorByFuncionarioId(funcionarioId, eSocialControle.EmpresaId);

            Xml_S2299 retorno = new Xml_S2299();

            // Init comes before every other helper call, including those Processar makes after
            // this method returns.
            TransmissaoHelper.Init(this.geralService, this.folhaService, this.escritaService, this.businessDataESocial, this.controleService);
            retorno.EventoDesligamento.IdentificacaoEmpregador = TransmissaoHelper.ObterIdentificacaoEmpregador(empresa);
            // The flag is true only when the latest entry has ClassificacaoTributariaId 22 and a
            // RegimeFederalId other than 31. An entry with 22 and 31 gives false, and so does a
            // company with no entries.
            retorno.EventoDesligamento.IdentificacaoEventoPeriodico = TransmissaoHelper.ObterIdentificacaoEventoNaoPeriodico(eSocialControle, flagOptanteSimplesNacional && !flagOptanteSimplesNacionalExterno);
            retorno.EventoDesligamento.IdentificacaoVinculo = TransmissaoHelper.ObterIdentificacaoVinculo(trabalhador);
            // The termination block takes the company and the control record as well as the
            // worker, unlike the link block.
            retorno.EventoDesligamento.InformacaoDesligamento = TransmissaoHelper.ObterInformacaoDesligamento(empresa, trabalhador, eSocialControle);

            return (T)Convert.ChangeType(retorno, typeof(T));
        }

        public async Task Processar(ESocialControle eSocialControle)
        {

            var xml_S2299 = ObterEvento<Xml_S2299>(eSocialControle);

            Lote lote = new Lote();

            EnvioLoteEventos envioLoteEventos = new EnvioLoteEventos();
            envioLoteEventos.IdentificacaoEmpregador = xml_S2299.EventoDesligamento.IdentificacaoEmpregador;
            envioLoteEventos.IdentificacaoTransmissor = TransmissaoHelper.ObterIdentificacaoTransmissor(eSocialControle.Empresa);
            envioLoteEventos.Grupo = "2";
            lote.EnvioLoteEventos = envioLoteEventos;

            xml_S2299.EventoDesligamento.Id = TransmissaoHelper.ObterId(eSocialControle);

            var certificado = TransmissaoHelper.ObterCertificado(eSocialControle.Empresa);
            var xml = ObterXmlAssinado(lote, xml_S2299.EventoDesligamento.Id, xml_S2299, certificado);

            Transmitir(xml, eSocialControle, certificado);
        }
    }
}
