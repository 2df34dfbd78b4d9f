/*
 * Builds the eSocial S-1000 employer-information event from one ESocialControle record and sends
 * it. ObterEvento fills the employer and event identification through TransmissaoHelper, then
 * picks the block from Acao: 'E' fills an exclusion, 'I' an inclusion, and any other character an
 * alteration. The registration data comes from the company and its enquadramento with the latest
 * Periodo. Processar runs ObterEvento first, which calls TransmissaoHelper.Init, so the helper is
 * set up before Processar's own helper calls. Processar then wraps the event in a batch with
 * transmitter data, assigns the event Id, and signs and transmits it through the base class.
 */
using static Drararel.Framework.Core.Enumerador.Enumeradores;
using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extender;
using Drararel.Framework.Core.Extensions;
using Drararel.Framework.Core.Utils;
using Drararel.Framework.Utils;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.eSocial.S1000;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Sped.eSocial.Interfaces;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public class TransmissaoS1000 : GenericTransmissaoESocial<Xml_S1000>, ITransmissao
    {
        #region Services
        private readonly IGeralService geralService;
        private readonly IESocialService spedService;
        #endregion Services

        /// <summary>
        /// The same eSocial service goes to the base class and to the field that ObterEvento hands
        /// to TransmissaoHelper.Init.
        /// </summary>
        public TransmissaoS1000(IESocialService spedService, IGeralService geralService)
            : base(spedService)
        {
            this.geralService = geralService;
            this.spedService = spedService;
        }

        /// <summary>
        /// Processar calls this with T = Xml_S1000, for which Convert.ChangeType hands back the
        /// built object because its type already matches.
        /// </summary>
        public T ObterEvento<T>(ESocialControle eSocialControle)
        {
            // Pega a empresa
            var empresa = eSocialControle.Empresa;

            // Cria e prepara o evento
            Xml_S1000 evento = new Xml_S1000();
            TransmissaoHelper.Init(spedService, geralService);

            evento.EventoInformacaoEmpregador.IdentificacaoEmpregador = TransmissaoHelper.ObterIdentificacaoEmpregador(empresa);
            var identificacaoPeriodo = new DomainModel.eSocial.IdentificacaoPeriodo() { InicioValidade = eSocialControle.Periodo };
            InformacaoEmpregador informacaoEmpregador;
            // Acao is read as a char and cast straight to TipoInformacao, so the enum's numeric
            // values have to equal the character codes stored in Acao.
            informacaoEmpregador = new InformacaoEmpregador((TipoInformacao)Convert.ToChar(eSocialControle.Acao));


            evento.EventoInformacaoEmpregador.IdentificacaoEvento = TransmissaoHelper.ObterIdentificacaoEvento(eSocialControle);


            // Only exclusions skip the registration data; inclusions and alterations both get the
            // InformacaoCadastro built below.
            if (Convert.ToChar(eSocialControle.Acao) != 'E')
            {

                var informacaoCadastro = new InformacaoCadastro();
                // The cooperative, construction and payroll-relief indicators are filled only when
                // the inscription type maps to 1; a null Cooperativa or Construtora becomes 0.
                if (ConvertUtils.ToTipoInscricaoESocial(empresa.TipoInscricaoId) == 1)
                {
                    informacaoCadastro.IndicativoCooperativa = empresa.Cooperativa.HasValue ? empresa.Cooperativa.Value : 0;
                    informacaoCadastro.IndicativoConstrutora = empresa.Construtora.HasValue ? empresa.Construtora.Value : 0;
                    // Takes the enquadramento with the latest Periodo, the same record the
                    // classification below uses.
                    informacaoCadastro.IndicativoDesoneracaoFolha = empresa.Enquadramentos.OrderByDescending(p => p.Periodo).First().DesoneracaoFolha;
                }

                // RegEletronicoEmpregados must have a value here, since .Value on an empty
                // nullable throws InvalidOperationException.
                informacaoCadastro.IndicativoOpcaoRegistroEletronico = empresa.RegEletronicoEmpregados.Value;
                // Only a stored value of 1 sets the flag to "S"; null or any other number leaves
                // it unset.
                if (empresa.IndicativoTributacaoFolhaPis.HasValue)
                {
                    if (empresa.IndicativoTributacaoFolhaPis.Value == 1)
                    {
                        informacaoCadastro.IndicativoTributacaoFolhaPis = "S";
                    }
                }
                // First() throws InvalidOperationException when the company has no enquadramento,
                // so at least one must exist before any non-exclusion event.
                informacaoCadastro.ClassificacaoTributaria = empresa.Enquadramentos.OrderByDescending(p => p.Periodo).First().ClassificacaoTributariaId.ToStringOrEmpty("00", "00");
                // Classifications "07", "08" and "21" also require
                // ContribuicaoPrevidenciariaProdutorRural on the latest enquadramento, read with
                // .Value.
                if (informacaoCadastro.ClassificacaoTributaria.In(new String[] { "07", "08", "21" }))
                    informacaoCadastro.IndicativoOpcaoContribuicaoPrevidenciaria = empresa.Enquadramentos.OrderByDescending(p => p.Periodo).
    First().ContribuicaoPrevidenciariaProdutorRural.Value;
                // Classification "80" adds the exemption certificate data taken from the company.
                if (informacaoCadastro.ClassificacaoTributaria.Equals("80"))
                {
                    informacaoCadastro.DadosIsencao = new DadosIsencao()
                    {
                        IdentificacaoMinisterioOuLei = empresa.MinisterioLeiIsencao,
                        NumeroCertificado = empresa.CertificadoIsencao,
                        DataEmissaoCertificado = empresa.DataEmissaoCertificadoIsencao,
                        DataVencimentoCertificado = empresa.DataVencimentoCertificadoIsencao
                    };
                }
                var informacaoComplementares = new InformacaoComplementares();
                if (evento.EventoInformacaoEmpregador.IdentificacaoEmpregador.TipoInscricao == TipoInscricaoESocial.CNPJ)
                    informacaoComplementares.SituacaoPessoaJuridica = new SituacaoPJ() { IndicativoSituacaoPessoaJuridica = (eSocialControle.PeriodoFim == null) ? 0 : 1 };
                else
                    informacaoComplementares.SituacaoPessoaFisica = new SituacaoPF() { IndicativoSituacaoPessoaFisica = 0 };

                // The classification is overwritten with "00" only after the "07"/"08"/"21" and
                // "80" checks ran on the real value, so any rural-producer or exemption data set
                // above stays in the event.
                if ((Int32)eSocialControle.TipoAmbiente == 1)
                {
                    if (eSocialControle.Tipo != null && eSocialControle.Tipo == 1)
                    {
                        informacaoCadastro.ClassificacaoTributaria = "00";
                    }
                }

                if (Convert.ToChar(eSocialControle.Acao) == 'I')
                {
                    informacaoEmpregador.Inclusao.InformacaoCadastro = informacaoCadastro;
                    informacaoEmpregador.Inclusao.IdentificacaoPeriodo = identificacaoPeriodo;
                }
                else
                {
                    // An alteration with PeriodoFim also gets a new validity running from Periodo
                    // to PeriodoFim; without PeriodoFim only the current period, carrying just its
                    // start, is sent.
                    if (eSocialControle.PeriodoFim != null)
                    {
                        var NovaValidade = new DomainModel.eSocial.IdentificacaoPeriodo()
                        {
                            InicioValidade = eSocialControle.Periodo,
                            FimValidade = eSocialControle.PeriodoFim
                        };
                        informacaoEmpregador.Alteracao.NovaValidade = NovaValidade;
                    }
                    informacaoEmpregador.Alteracao.InformacaoCadastro = informacaoCadastro;
                    informacaoEmpregador.Alteracao.IdentificacaoPeriodo = identificacaoPeriodo;
                }

            }
            else
            {
                // An exclusion closes the period at DataEvento, not at PeriodoFim.
                identificacaoPeriodo.FimValidade = eSocialControle.DataEvento;
                informacaoEmpregador.Exclusao.IdentificacaoPeriodo = identificacaoPeriodo;
            }

            evento.EventoInformacaoEmpregador.InformacaoEmpregador = informacaoEmpregador;


            return (T)Convert.ChangeType(evento, typeof(T));
        }

        /// <summary>
        /// There is no await in this method, so it runs to completion synchronously and returns an
        /// already completed task.
        /// </summary>
        public async Task Processar(ESocialControle eSocialControle)
        {
            var evento = ObterEvento<Xml_S1000>(eSocialControle);
            var lote = new DomainModel.eSocial.Lote();
            var envioLote = new DomainModel.eSocial.EnvioLoteEventos();
            envioLote.IdentificacaoEmpregador = evento.EventoInformacaoEmpregador.IdentificacaoEmpregador;
            envioLote.IdentificacaoTransmissor = TransmissaoHelper.ObterIdentificacaoTransmissor(eSocialControle.Empresa);
            lote.EnvioLoteEventos = envioLote;

            // The Id is set after the event is built and before signing, because ObterXmlAssinado
            // receives it along with the event.
            evento.EventoInformacaoEmpregador.Id = TransmissaoHelper.ObterId(eSocialControle);
            var certificado = TransmissaoHelper.ObterCertificado(eSocialControle.Empresa);
            // The same certificate signs the XML and is passed to Transmitir.
            Transmitir(ObterXmlAssinado(lote, evento.EventoInformacaoEmpregador.Id, evento, certificado), eSocialControle, certificado);
        }
    }
}
