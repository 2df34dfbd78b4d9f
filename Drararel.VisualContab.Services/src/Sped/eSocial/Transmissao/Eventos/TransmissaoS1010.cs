/*
 * Builds the eSocial S-1010 rubric-table event for one payroll evento and sends it. ObterEvento
 * splits ChaveSecundaria into an evento id and a four-character rubric code, loads the evento
 * through the payroll service and copies its description, nature and incidence codes into
 * DadosRubrica. As in the other events, Acao 'E' produces an exclusion, 'I' an inclusion and any
 * other character an alteration. Any failure while filling the rubric becomes one exception naming
 * the evento. Processar then batches, assigns the Id, signs and transmits through the base class.
 */
using static Drararel.Framework.Core.Enumerador.Enumeradores;
using Drararel.Framework.Core.Utils;
using Drararel.Framework.Utils;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.eSocial.S1010;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Sped.eSocial.Interfaces;
using Drararel.VisualContab.Services.Sped.eSocial.Services;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public class TransmissaoS1010 : GenericTransmissaoESocial<Xml_S1010>, ITransmissao
    {
        #region Services
        private readonly IGeralService geralService;
        private readonly IFolhaPagamentoService folhaService;
        private readonly IESocialService spedService;
        #endregion Services

        /// <summary>
        /// The eSocial service goes both to the base class and to the field later passed to
        /// TransmissaoHelper.Init.
        /// </summary>
        public TransmissaoS1010(IESocialService spedService, IGeralService geralService, IFolhaPagamentoService folhaService)
            : base(spedService)
        {
            this.geralService = geralService;
            this.folhaService = folhaService;
            this.spedService = spedService;
        }

        public T ObterEvento<T>(ESocialControle eSocialControle)
        {
            // identificação do evento
            var evento = eSocialControle.ChaveSecundaria.ToString();
            // The last four characters are the rubric code and everything before them is the
            // evento id: a key of 120045 gives eventoId 12 and rubricaId "0045".
            int eventoId = ConvertUtils.ToInt32(evento.Substring(0, evento.Length - 4));
            string rubricaId = evento.Substring(evento.Length - 4, 4);
            // A zero id is rejected before the payroll lookup is attempted.
            if (eventoId == 0) 
                throw new ArgumentNullException($"Evento {eventoId}  não encontrado!");

            // Pega a empresa
            var ev = folhaService.GetEventoById(eventoId);
            var empresa = geralService.GetEmpresaById(eSocialControle.EmpresaId);

            // Cria e prepara o evento
            Xml_S1010 xml = new Xml_S1010();
            // Init runs before the helper calls below.
            TransmissaoHelper.Init(spedService, geralService);

            xml.EventoTabelaRubrica.IdentificacaoEmpregador = TransmissaoHelper.ObterIdentificacaoEmpregador(eSocialControle.Empresa);

            xml.EventoTabelaRubrica.IdentificacaoEvento = TransmissaoHelper.ObterIdentificacaoEvento(eSocialControle);
            var informacaoTabela = new InformacaoRubrica((TipoInformacao)Convert.ToChar(eSocialControle.Acao));
            var dadosEvento = new DadosRubrica();
            // Any exception raised inside this block, from a bad conversion to a missing incidence
            // value, is replaced by one Exception whose message names the evento's id and
            // description so the register can be corrected.
            try
            {
                // limita a descrição em 100 caracteres
                dadosEvento.DscRubr =
                    ev.Descricao.Length > 100
                        ? ev.Descricao.Substring(0, 100)
                        : ev.Descricao; ;

                // RubricaId is converted to an integer; a non-numeric value throws and reaches the
                // catch below.
                dadosEvento.NatRubr = Convert.ToInt32(ev.RubricaId);

                dadosEvento.TpRubr = ev.TipoRubricaESocial;
                // The "00" format pads single digits, so an INSS code of 1 becomes "01"; the IRRF
                // code is copied as is.
                dadosEvento.CodIncCP = ev.InssESocial.ToString("00");
                dadosEvento.CodIncIRRF = ev.IrrfESocial;
                dadosEvento.CodIncFGTS = ev.FgtsESocial.ToString("00");
                // A null PIS incidence stays null; otherwise it is padded to two digits like the
                // INSS and FGTS codes.
                dadosEvento.CodIncPisPasep = ev.PisESocial == null ? null : ev.PisESocial == null ? null : ev.PisESocial.GetValueOrDefault().ToString("00");
                // The same identification, with the split rubric code, the evento id as table id
                // and Periodo as start, is used by every branch below.
                var identificacaoRubrica = new IdentificacaoRubrica()
                {
                    CodigoRubrica = rubricaId,
                    IdentificacaoTabelaRubrica = eventoId.ToString(),
                    InicioValidade = eSocialControle.Periodo
                };

                if (Convert.ToChar(eSocialControle.Acao) != 'E')
                {
                    if (Convert.ToChar(eSocialControle.Acao) == 'I')
                    {
                        informacaoTabela.Inclusao.DadosRubrica = dadosEvento;
                        informacaoTabela.Inclusao.IdentificacaoRubrica = identificacaoRubrica;
                    }
                    else
                    {
                        // An alteration with PeriodoFim also gets a new validity from Periodo to
                        // PeriodoFim.
                        if (eSocialControle.PeriodoFim != null)
                        {
                            var NovaValidade = new DomainModel.eSocial.IdentificacaoPeriodo()
                            {
                                InicioValidade = eSocialControle.Periodo,
                                FimValidade = eSocialControle.PeriodoFim
                            };
                            informacaoTabela.Alteracao.NovaValidade = NovaValidade;
                        }

                        informacaoTabela.Alteracao.DadosRubrica = dadosEvento;
                        informacaoTabela.Alteracao.IdentificacaoRubrica = identificacaoRubrica;
                    }
                }
                else
                {
                    // An exclusion carries only the identification, without the rubric data.
                    informacaoTabela.Exclusao.IdentificacaoRubrica = identificacaoRubrica;

                }
                xml.EventoTabelaRubrica.InformacaoRubrica = informacaoTabela;
                // The return sits inside the try, so a failure in Convert.ChangeType is also
                // turned into the evento message.
                return (T)Convert.ChangeType(xml, typeof(T));
            }
            catch
            {
                throw new Exception($"Dados inválidos para a geração do e-Social. Verifique o cadastro do evento '{ev.EventoId}-{ev.Descricao}' e tente enviar novamente.");
            }
        }

        /// <summary>
        /// Like the S-1000 flow, this has no await and finishes synchronously before returning its
        /// task.
        /// </summary>
        public async Task Processar(ESocialControle eSocialControle)
        {
            var evento = ObterEvento<Xml_S1010>(eSocialControle);
            var lote = new DomainModel.eSocial.Lote();
            var envioLote = new DomainModel.eSocial.EnvioLoteEventos();
            envioLote.IdentificacaoEmpregador = evento.EventoTabelaRubrica.IdentificacaoEmpregador;
            var identificacaoEmpregador = new DomainModel.eSocial.IdentificacaoEmpregador();
            identificacaoEmpregador.NumeroInscricao = StringUtils.SomenteNumeros(eSocialControle.Empresa.Cnpj);
            identificacaoEmpregador.TipoInscricao = (Drararel.Framework.Core.Enumerador.Enumeradores.TipoInscricaoESocial)ConvertUtils.ToTipoInscricaoESocial(eSocialControle.Empresa.TipoInscricaoId);
            envioLote.IdentificacaoTransmissor = TransmissaoHelper.ObterIdentificacaoTransmissor(eSocialControle.Empresa);
            var certificado = TransmissaoHelper.ObterCertificado(eSocialControle.Empresa);
            lote.EnvioLoteEventos = envioLote;

            // The Id is assigned after ObterEvento and before signing, because ObterXmlAssinado
            // receives it together with the event.
            evento.EventoTabelaRubrica.Id = TransmissaoHelper.ObterId(eSocialControle);
            // The certificate obtained above both signs the batch and is passed to Transmitir.
            Transmitir(ObterXmlAssinado(lote, evento.EventoTabelaRubrica.Id, evento, certificado), eSocialControle, certificado);
        }
    }
}
