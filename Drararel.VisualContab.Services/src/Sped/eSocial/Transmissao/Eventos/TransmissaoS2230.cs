/*
 * Builds and sends one temporary leave event, for either an employee or a partner, depending on
 * the control record's Tipo. ObterEvento first resolves an id from ChaveSecundaria and loads the
 * company. It then loads the worker through the employee or the partner lookup and fills the
 * identification, employer, link and leave blocks through TransmissaoHelper, which is initialised
 * with all five services. Processar batches the event with employer and transmitter
 * identification, sets its Id, signs it with the company certificate and hands it to the inherited
 * Transmitir.
 */
using Drararel.Framework.Constants;
using Drararel.Framework.Utils;
using Drararel.VisualContab.Services.EscritaFiscal;
using Drararel.VisualContab.Services.FolhaPagamento;
using Drararel.VisualContab.Services.Geral;
using System;
using System.Threading.Tasks;
using Drararel.VisualContab.DomainModel;
using Drararel.VisualContab.Domain;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.eSocial.S2230;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.Framework.Domain;
using Drararel.VisualContab.Services.Sped.eSocial.Interfaces;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public class TransmissaoS2230 : GenericTransmissaoESocial<Xml_S2230>, ITransmissao
    {
        private readonly IGeralService geralService;
        private readonly IFolhaPagamentoService folhaService;
        private readonly IESocialService spedService;
        private readonly IEscritaFiscalService escritaService;
        private readonly IControleService controleService;

        public TransmissaoS2230(IESocialService spedService, IGeralService geralService, IFolhaPagamentoService folhaService, IEscritaFiscalService escritaService, IControleService controleService) : base(spedService)
        {
            this.spedService = spedService;
            this.geralService = geralService;
            this.folhaService = folhaService;
            this.escritaService = escritaService;
            this.controleService = controleService;
        }

        public T ObterEvento<T>(ESocialControle eSocialControle)
        {
            var funcionarioId = 0;
            // Tipo must have a value or .Value throws. For Tipo 3 the key names a vacation record
            // whose FuncionarioId is used: key 15 loading a vacation of employee 42 gives 42. Any
            // other Tipo uses the key itself as the id.
            if(eSocialControle.Tipo.Value == 3)
            {
                funcionarioId = folhaService.GetFeriasById(eSocialControle.ChaveSecundaria.ToInt32()).FuncionarioId;
            } else
            {
                funcionarioId = eSocialControle.ChaveSecundaria.ToInt32();
            }

            // A zero id, from either branch, stops the event before any company or worker is
            // loaded.
            if (funcionarioId == 0) throw new ArgumentNullException();

            var empresa = geralService.GetEmpresaById(eSocialControle.EmpresaId);

            Xml_S2230 retorno = new Xml_S2230();
            // This five-service Init runs before every other helper call, both here and in
            // Processar.
            TransmissaoHelper.Init(geralService, folhaService, escritaService, spedService, controleService);
            retorno.EventoAfastamentoTemporario.IdentificacaoEmpregador = TransmissaoHelper.ObterIdentificacaoEmpregador(empresa);
            retorno.EventoAfastamentoTemporario.IdentificacaoEvento = TransmissaoHelper.ObterIdentificacaoEventoNaoPeriodico(eSocialControle, false);

            // Tipo 3, 4 and 5 take the employee lookup, with arguments (id, company). Every other
            // Tipo treats the id as a partner and calls the partner lookup, whose arguments come
            // in the opposite order.
            if (eSocialControle.Tipo.Value == 3 || eSocialControle.Tipo.Value == 4 || eSocialControle.Tipo.Value == 5) //Funcionario
            {
                var trabalhador = folhaService.GetTrabalhadorByFuncionarioId(funcionarioId, empresa.EmpresaId);
                retorno.EventoAfastamentoTemporario.IdentificacaoVinculo = TransmissaoHelper.ObterIdentificacaoVinculo(trabalhador);
                retorno.EventoAfastamentoTemporario.InformacaoAfastamento = TransmissaoHelper.ObterInformacaoAfastamento(trabalhador, null, eSocialControle);
            }
            else //Sócio
            {
                var trabalhador = folhaService.GetTrabalhadorBySocioId(empresa.EmpresaId, funcionarioId);
                retorno.EventoAfastamentoTemporario.IdentificacaoVinculo = TransmissaoHelper.ObterIdentificacaoVinculo(trabalhador);
                // The partner's worker goes in the second slot of ObterInformacaoAfastamento and
                // the first slot stays null, mirroring the employee branch.
                retorno.EventoAfastamentoTemporario.InformacaoAfastamento = TransmissaoHelper.ObterInformacaoAfastamento(null, trabalhador, eSocialControle);
            }
            return (T)Convert.ChangeType(retorno, typeof(T));
        }

        public async Task Processar(ESocialControle eSocialControle)
        {
            var xml_S2230 = ObterEvento<Xml_S2230>(eSocialControle);

            Lote lote = new Lote();

            EnvioLoteEventos envioLoteEventos = new EnvioLoteEventos();
            envioLoteEventos.Grupo = "2";
            envioLoteEventos.IdentificacaoEmpregador = xml_S2230.EventoAfastamentoTemporario.IdentificacaoEmpregador;
            envioLoteEventos.IdentificacaoTransmissor = TransmissaoHelper.ObterIdentificacaoTransmissor(eSocialControle.Empresa);
            lote.EnvioLoteEventos = envioLoteEventos;

            xml_S2230.EventoAfastamentoTemporario.Id = TransmissaoHelper.ObterId(eSocialControle);

            var certificado = TransmissaoHelper.ObterCertificado(eSocialControle.Empresa);
            var xml = ObterXmlAssinado(lote, xml_S2230.EventoAfastamentoTemporario.Id, xml_S2230, certificado);

            Transmitir(xml, eSocialControle, certificado);
        }
    }
}
