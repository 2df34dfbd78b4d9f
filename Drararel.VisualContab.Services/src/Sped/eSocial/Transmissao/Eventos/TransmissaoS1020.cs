/*
 * Builds and sends the eSocial S-1020 lotação table event for one control record. ObterEvento
 * reads the company and, when the control's secondary key names a tomador, that tomador too. It
 * fills an Xml_S1020 with employer and event identification, FPAS data and lotação data, and
 * places them under inclusão, exclusão or alteração according to the control's action. Processar
 * wraps that event in a Lote with transmitter identification, assigns the event Id, signs it with
 * the company certificate and passes the signed XML to Transmitir.
 */
using Drararel.Framework.Core.Email.Utility;
using Drararel.Framework.Core.Encyption;
using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extender;
using Drararel.Framework.Core.Utils;
using Drararel.VisualContab.Domain.Geral;
using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.eSocial.S1020;
using Drararel.VisualContab.DomainModel.eSocial.S1200;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DomainModel.MovimentacaoFiscal;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Sped.eSocial.Interfaces;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Drararel.Framework.Core.Extensions;
using Drararel.Framework.Utils;


namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public class TransmissaoS1020 : GenericTransmissaoESocial<Xml_S1020>, ITransmissao
    {
        #region variaveis(s)
        private readonly IGeralService geralService;
        private readonly IFolhaPagamentoService folhaService;
        private readonly IESocialService spedService;
        #endregion

        #region construtores
        /// <summary>
        /// spedService goes both to the base constructor and to this class's field, and ObterEvento
        /// hands the field to TransmissaoHelper.Init.
        /// </summary>
        public TransmissaoS1020(IESocialService spedService, IGeralService geralService, IFolhaPagamentoService folhaService) : base(spedService)
        {
            this.geralService = geralService;
            this.folhaService = folhaService;
            this.spedService = spedService;
        }
        #endregion

        #region metodo(s)
        public T ObterEvento<T>(ESocialControle eSocialControle)
        {
            // A key that yields zero (0 is the default given to ToInt32) means the lotação belongs
            // to the company itself; a positive value is a tomador id.
            var tomadorId = eSocialControle.ChaveSecundaria.ToInt32(0);

            // The company is reloaded by id only for its enquadramentos; the employer
            // identification below is built from the control's own Empresa.
            var empresa = geralService.GetEmpresaById(eSocialControle.EmpresaId);
            var evento = new Xml_S1020();
            // Init has to run before the helper's Obter methods below, because they work with the
            // services given here.
            TransmissaoHelper.Init(spedService, geralService);

            evento.EventoTabelaLotacao.IdentificacaoEmpregador = TransmissaoHelper.ObterIdentificacaoEmpregador(eSocialControle.Empresa);
            evento.EventoTabelaLotacao.IdentificacaoEvento = TransmissaoHelper.ObterIdentificacaoEvento(eSocialControle);

            // The action character chooses the kind of information, and the switch at the end
            // fills the matching group.
            var informacao = new InformacaoLotacao((Enumeradores.TipoInformacao)Convert.ToChar(eSocialControle.Acao));
           
            var dadosLotacao = new DadosLotacao();

            var identificacaoLotacao = new IdentificacaoLotacao();

            // Picks the enquadramento in force at the control period: the latest one whose Periodo
            // is not after it. With enquadramentos from January and June and a March period,
            // January's is used. Both branches read it without a null check, so one must exist on
            // or before the period.
            Enquadramento enquadramento = empresa.Enquadramentos.Where(w => w.Periodo <= eSocialControle.Periodo).OrderByDescending(x => x.Periodo).FirstOrDefault();
        
            if (tomadorId > 0)
            {
                var tomador = folhaService.GetTomadorById(tomadorId);
                FpasLotacao fpasLotacao = new FpasLotacao();

                fpasLotacao.Fpas = enquadramento.FpasId.ToInt32(0);

                // Classification ids 1 to 4 send the fixed third-party code "0000". Any other id,
                // such as 5, sends the enquadramento's Terceiros value.
                if (enquadramento.ClassificacaoTributariaId.In(1, 2, 3, 4))
                {
                    fpasLotacao.CodTercs = "0000";
                }
                else
                {
                    fpasLotacao.CodTercs = enquadramento.Terceiros;
                }

                dadosLotacao.FpasLotacao = fpasLotacao;

                dadosLotacao.TipoLotacao = tomador.LotacaoId.ToStringOrEmpty("00");

                // Types 01, 10, 21, 24, 90 and 91 carry no inscription. Types 06, 07 and 09 use
                // the contratante's inscription. Any other type, such as 03, uses the tomador's
                // own inscription type and CNPJ, reduced to digits.
                if (!dadosLotacao.TipoLotacao.In("01", "10", "21", "24", "90", "91"))
                {
                    if (dadosLotacao.TipoLotacao.In("06", "07", "09"))
                    {
                        dadosLotacao.TipoInscricao = tomador.TipoInscricaoContratanteId.ToTipoInscricaoESocialTomador().ToString();
                        dadosLotacao.NumeroInscricao = tomador.NumeroInscricaoContratante.SomenteNumeros();
                    }
                    else
                    {
                        dadosLotacao.TipoInscricao = ((int?)tomador.TipoInscricaoId).ToTipoInscricaoESocialTomador().ToString();
                        dadosLotacao.NumeroInscricao = tomador.Cnpj.SomenteNumeros();
                    }
                }

                // Type 02 also adds the partial-company group with the contratante's inscription.
                // The proprietário's inscription is added only when its converted type is
                // non-zero.
                if (dadosLotacao.TipoLotacao.Equals("02"))
                {
                    dadosLotacao.InformacaoEmpresaParcial = new InformacaoEmpresaParcial();
                    dadosLotacao.InformacaoEmpresaParcial.TipoInscricaoContratante = (Enumeradores.TipoInscricaoESocial)tomador.TipoInscricaoContratanteId.ToTipoInscricaoESocialTomador();
                    dadosLotacao.InformacaoEmpresaParcial.NumeroInscricaoContratante = tomador.NumeroInscricaoContratante.SomenteNumeros();

                    if (tomador.TipoInscricaoProprietarioId.ToTipoInscricaoESocialTomador() != 0)
                    {
                        dadosLotacao.InformacaoEmpresaParcial.TipoInscricaoProprietario = (Enumeradores.TipoInscricaoESocial)tomador.TipoInscricaoProprietarioId.ToTipoInscricaoESocialTomador();
                        dadosLotacao.InformacaoEmpresaParcial.NumeroInscricaoProprietario = tomador.NumeroInscricaoProprietario.SomenteNumeros();
                    }
                }

                // The lotação code is the tomador id, and validity starts at the control period.
                identificacaoLotacao.CodigoLotacao = tomador.TomadorId.ToString();
                identificacaoLotacao.InicioValidade = eSocialControle.Periodo;
            }
            else
            {
                // For a company-level lotação, classification 21 or 22 gives type 21 and anything
                // else gives type 01. No inscription number is sent.
                if (enquadramento.ClassificacaoTributariaId.In(21, 22))
                {
                    dadosLotacao.TipoLotacao = "21";
                }
                else
                {
                    dadosLotacao.TipoLotacao = "01";
                }

                dadosLotacao.NumeroInscricao = null;

                // Same FPAS and third-party code rule as in the tomador branch.
                FpasLotacao fpasLotacao = new FpasLotacao();

                fpasLotacao.Fpas = enquadramento.FpasId.ToInt32(0);

                if (enquadramento.ClassificacaoTributariaId.In(1, 2, 3, 4))
                {
                    fpasLotacao.CodTercs = "0000";
                }
                else
                {
                    fpasLotacao.CodTercs = enquadramento.Terceiros;
                }

                dadosLotacao.FpasLotacao = fpasLotacao;


                // Here tomadorId is zero or less, so the code is its text, for example "0".
                identificacaoLotacao.CodigoLotacao = tomadorId.ToString();
                identificacaoLotacao.InicioValidade = eSocialControle.Periodo;
            }

            // 'E' sends only the identification, 'I' sends data and identification, and every
            // other action is treated as alteração.
            switch (Convert.ToChar(eSocialControle.Acao))
            {
                case 'E':
                    informacao.Exclusao.IdentificacaoLotacao = identificacaoLotacao;
                    break;
                case 'I':
                    informacao.Inclusao.DadosLotacao = dadosLotacao;
                    informacao.Inclusao.IdentificacaoLotacao  = identificacaoLotacao;
                    break;
                default:
                    // NovaValidade is added only when the control has an end period, and it spans
                    // Periodo to PeriodoFim.
                    if (eSocialControle.PeriodoFim.HasValue)
                    {
                        informacao.Alteracao.NovaValidade = new IdentificacaoPeriodo();
                        informacao.Alteracao.NovaValidade.InicioValidade = eSocialControle.Periodo;
                        informacao.Alteracao.NovaValidade.FimValidade = eSocialControle.PeriodoFim;
                    }

                    informacao.Alteracao.DadosLotacao = dadosLotacao;
                    informacao.Alteracao.IdentificacaoLotacao = identificacaoLotacao;
                    break;
            }

            evento.EventoTabelaLotacao.InformacaoLotacao = informacao;

            // When T is Xml_S1020, Convert.ChangeType returns the same object, which Processar
            // relies on.
            return (T)Convert.ChangeType(evento, typeof(T));
        }
        /// <summary>
        /// The event Id is assigned after ObterEvento and before signing. It goes to
        /// ObterXmlAssinado together with the event and the company certificate. Unlike the S-1200,
        /// S-1210, S-1260 and S-1270 senders, no Grupo is set on this batch.
        /// </summary>
        public async Task Processar(ESocialControle eSocialControle)
        {
            var tabela = this.ObterEvento<Xml_S1020>(eSocialControle);
            var lote = new Lote();
            var envioLoteEventos = new EnvioLoteEventos();

            // The batch reuses the employer identification already built for the event.
            envioLoteEventos.IdentificacaoEmpregador = tabela.EventoTabelaLotacao.IdentificacaoEmpregador;

            var identificacaoEmpregador = new Drararel.VisualContab.DomainModel.eSocial.IdentificacaoEmpregador();
            identificacaoEmpregador.NumeroInscricao = eSocialControle.Empresa.Cnpj.SomenteNumeros();
            identificacaoEmpregador.TipoInscricao = (Enumeradores.TipoInscricaoESocial)eSocialControle.Empresa.TipoInscricaoId.ToTipoInscricaoESocial();
            envioLoteEventos.IdentificacaoTransmissor = TransmissaoHelper.ObterIdentificacaoTransmissor(eSocialControle.Empresa);

            var certificado = TransmissaoHelper.ObterCertificado(eSocialControle.Empresa);

            lote.EnvioLoteEventos = envioLoteEventos;

            tabela.EventoTabelaLotacao.Id = TransmissaoHelper.ObterId(eSocialControle); 

            var xml = ObterXmlAssinado(lote, tabela.EventoTabelaLotacao.Id, tabela, certificado);

            this.Transmitir(xml, eSocialControle, certificado);
        }
        #endregion
    }
}
