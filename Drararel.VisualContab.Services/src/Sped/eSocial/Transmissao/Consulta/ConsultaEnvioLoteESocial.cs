/*
 * Queries the eSocial web service for the processing result of a batch that was already sent, and
 * writes the outcome onto the local control record. Consultar builds a query holding the record's
 * send protocol and gets the company certificate. It then calls ConsultarAsync, which opens a
 * certificate-authenticated SOAP channel and waits for the reply. On success the request and reply
 * XML are stored, and TratarRetorno parses the reply. It copies processing data and the receipt
 * onto the record, deletes related records for some event types, inserts control and contribution
 * rows for each populated totalizer block, and gathers occurrences. All persistence goes through
 * the injected eSocial service, and Gravar saves the record both when the call fails and after the
 * reply is parsed.
 */
using Drararel.Framework.Core.Extender;
using Drararel.Framework.Utils;
using Drararel.Framework.Utils.Helper;
using Drararel.Framework.Core.Utils;
using Drararel.Framework.Core.XML;
using Drararel.VisualContab.DomainModel.eSocial.Consulta;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.ServiceModel;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Xml.Linq;
using System.Linq;
using Drararel.Framework.Core.Extensions;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Service;
namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Consulta
{
    /// <summary>
    /// The only instance state is the three services set once by the constructor. Everything else
    /// lives in locals or on the ESocialControle passed in, so each call works only on the record
    /// it is given.
    /// </summary>
    public class ConsultaEnvioLoteESocial
    {
        /// <summary>
        /// Reads, inserts, updates and deletes for control records, contributions and occurrences
        /// in this class all go through this service. It is also handed to TransmissaoHelper.Init.
        /// </summary>
        private readonly IESocialService spedService;
        /// <summary>
        /// Used only to load and update the Preliminar linked to a type 24 record once its receipt
        /// arrives.
        /// </summary>
        private readonly IFolhaPagamentoService folhaService;
        /// <summary>
        /// Used only as an argument to TransmissaoHelper.Init at the start of Consultar.
        /// </summary>
        private readonly IGeralService geralService;
        /// <summary>
        /// Restricted-production endpoint, chosen when tipoAmbiente is 1. The string passes through
        /// EnderecoWebService.Obter before it becomes the endpoint address.
        /// </summary>
        private const string URL_HOMOLOGACAO_WEBSERVICE_CONSULTA = "https://webservices.producaorestrita.esocial.gov.br/servicos/empregador/consultarloteeventos/WsConsultarLoteEventos.svc";
        /// <summary>
        /// Production endpoint, used for every tipoAmbiente other than 1, including 0 and negative
        /// values.
        /// </summary>
        private const string URL_PRODUCAO_WEBSERVICE_CONSULTA = "https://webservices.consulta.esocial.gov.br/servicos/empregador/consultarloteeventos/WsConsultarLoteEventos.svc";
        /// <summary>
        /// Compared with TipoEventoId in TratarRetorno to decide whether a new receipt is also
        /// copied onto a Preliminar record.
        /// </summary>
        private const int TIPO_EVENTO_REGISTRO_PRELIMINAR = 24;
        /// <summary>
        /// The services are stored as given with no null check, so a missing one only fails, with a
        /// NullReferenceException, when a method that uses it runs.
        /// </summary>
        public ConsultaEnvioLoteESocial(IESocialService spedService, IFolhaPagamentoService businessFolhaPagamento, IGeralService geralService)
        {
            this.spedService = spedService;
            this.folhaService = businessFolhaPagamento;
            this.geralService = geralService;
        }
        /// <summary>
        /// Although declared async, the body has no await and runs synchronously on the caller's
        /// thread. Any exception, whether from the certificate lookup or the service call, is
        /// captured in the returned task and surfaces when the caller reads Result, wrapped in an
        /// AggregateException. A new binding and client are built on every call, so nothing is
        /// reused between queries.
        /// </summary>
        public async Task<eSocialWSConsulta.ConsultarLoteEventosResponse> ConsultarAsync(XElement element, Certificado certificado, int tipoAmbiente)
        {
            // This is transport-level TLS with a client certificate; the message itself is not
            // signed here.
            BasicHttpBinding basicHttpBinding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
            // With Transport security mode, this setting makes the client present its certificate
            // during the TLS handshake instead of sending credentials in the message.
            basicHttpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
            // tipoAmbiente 1 selects the restricted-production endpoint; every other value goes to
            // production.
            EndpointAddress endpointAddress = new EndpointAddress(EnderecoWebService.Obter((tipoAmbiente == 1) ? URL_HOMOLOGACAO_WEBSERVICE_CONSULTA : URL_PRODUCAO_WEBSERVICE_CONSULTA));
            // The certificate is looked up by its number in the company's Certificado record.
            X509Certificate2 certificate = Drararel.Framework.Certificado.Certificado.GetCertificate(certificado.NumeroCertificado, true);
            // The client takes the binding and address built above directly, so the endpoint and
            // security come from this code and not from configuration.
            eSocialWSConsulta.ServicoConsultarLoteEventosClient client = new eSocialWSConsulta.ServicoConsultarLoteEventosClient(basicHttpBinding, endpointAddress);
            // The certificate must be set before the operation is invoked, because the channel is
            // opened on that first call and its credentials can no longer change afterwards.
            client.ClientCredentials.ClientCertificate.Certificate = certificate;
            // ToXmlElement converts the query to the XmlElement form that the generated operation
            // takes as its argument. The returned task is not awaited; its Result is read below.
            var result = client.ConsultarLoteEventosAsync(element.ToXmlElement());
            // Reading Result blocks until the service replies.
            return result.Result;
        }

        /// <summary>
        /// An exception from the call only sets the flag and keeps its message. In that case the
        /// reply is not parsed; the message is stored and the record saved.
        /// </summary>
        public void Consultar(ESocialControle eSocial)
        {
            // TransmissaoHelper gets the two services here, before ObterCertificado is called on
            // it a few steps further down.
            TransmissaoHelper.Init(spedService, geralService);
            // ConsultaEnvio is the query payload. It is serialized without whitespace and parsed
            // back into the XElement that is both sent and stored.
            ConsultaEnvio consultaEnvio = new ConsultaEnvio();
            // The query carries just this record's send protocol.
            consultaEnvio.ProtocoloEnvio.Add(eSocial.ProtocoloEnvio);
            // falhou and text carry the outcome from the try block into the finally block. On
            // success text holds the reply XML; on failure it holds the exception message.
            bool falhou = false;
            string text = "";
            // The serialization, the parse and the certificate lookup on the next line all run
            // before the try block. A failure in any of them leaves Consultar without storing a
            // message or saving the record.
            XElement element = XElement.Parse(XmlUtils.ToXMLWithoutSpaces(consultaEnvio));
            Certificado certificado = TransmissaoHelper.ObterCertificado(eSocial.Empresa);
            try
            {
                // The request and reply XML are kept only when the call succeeds.
                text = ConsultarAsync(element, certificado, eSocial.TipoAmbiente).Result.Body.ConsultarLoteEventosResult.OuterXml;
                // DataRetorno is set to local time before TratarRetorno runs. That method clears
                // it on status 101 and otherwise copies it into every totalizer record it creates.
                eSocial.DataRetorno = DateTime.Now;
                // The request is stored without formatting, so it matches the whitespace-free text
                // that was built and sent.
                eSocial.XmlConsultaEnvio = element.ToString(SaveOptions.DisableFormatting);
                // Replies of 32760 characters or more have their Signature element stripped first.
                // The text is then cut to 32760 characters in any case, so a reply that is still
                // too long is stored truncated.
                if (text.Length >= 32760)
                {
                    // The reply is loaded into a DOM so RemoveTag can drop the signature. A reply
                    // that is not well-formed XML throws here and sends control to the catch
                    // block.
                    var xmlGeral = new XmlDocument();
                    xmlGeral.LoadXml(text);
                    text = XmlUtils.RemoveTag("Signature", xmlGeral);
                }
                // Only the stored copy is shortened. The variable text keeps the full reply
                // (signature-stripped when it was long), and TratarRetorno parses that full text.
                // A 40000-character reply that is still too long after stripping is stored as its
                // first 32760 characters but parsed whole.
                eSocial.XmlConsultaRetorno = text.SubstringMaxLength(0, 32760);
                // The record is saved here before parsing, and TratarRetorno saves it again.
                Gravar(eSocial);
            }
            catch (Exception ex)
            {
                // This also runs when Gravar inside the try throws after a successful call. The
                // reply text is then replaced by the error message, so TratarRetorno is skipped
                // for a reply that did arrive.
                falhou = true;
                // A failed service call arrives as an AggregateException from reading Result, so
                // the stored text is that wrapper's Message rather than the inner exception's.
                text = ex.Message;
            }
            finally
            {
                if (!falhou)
                {
                    // TratarRetorno runs only when no exception occurred.
                    TratarRetorno(text, eSocial);
                }
                else
                {
                    // Fields already set in the try before the failure, such as DataRetorno when
                    // only Gravar failed, stay on the record and are saved together with this
                    // message.
                    eSocial.Mensagem = text;
                    Gravar(eSocial);
                }
            }
        }

        /// <summary>
        /// Persists the whole control record through the eSocial service. It is called after a
        /// successful call, on failure, and in the finally block of TratarRetorno, so a record can
        /// be written two or three times in one query.
        /// </summary>
        public void Gravar(ESocialControle eSocial)
        {
            spedService.UpdateEsocialControle(eSocial);
        }

        /// <summary>
        /// This method parses a batch query reply. It updates the control record and creates one
        /// control record per totalizer kind: 42, 43, 44, 45, 46 and 48. Each of those gets a
        /// contribution row when its summed amount is above zero.
        /// </summary>
        public void TratarRetorno(string retornoEnvio, ESocialControle eSocialControle)
        {
            // There is no catch. A parse, cast or persistence exception still runs the finally
            // block that saves the record, then propagates out of TratarRetorno. Because
            // TratarRetorno is called from Consultar's finally block, the exception leaves
            // Consultar as well.
            try
            {
                // The raw reply is rewritten as text before deserializing. The eSocial opening
                // tags for the listed schema versions are dropped so the inner elements map onto
                // ConsultaRetorno without those namespaces. An eSocial opening tag with any other
                // namespace is left in place. Every closing eSocial tag is removed and a single
                // one is appended, so the outer root still closes once. Each retornoEvento close
                // then opens a totalizadores element that the next evento close shuts, which
                // gathers the totalizer blocks under their evento. ReplaceFirst drops only the
                // first injected totalizadores opening.
                ConsultaRetorno consulta = (ConsultaRetorno)XmlUtils.ToObject((retornoEnvio.Replace("<eSocial xmlns=\"http://www.esocial.gov.br/schema/evt/retornoEvento/v1_2_1\">", "").Replace("<eSocial xmlns=\"http://www.esocial.gov.br/schema/evt/retornoEvento/v1_2_0\">", "").Replace("<eSocial xmlns=\"http://www.esocial.gov.br/schema/evt/retornoEvento/v1_3_0\">", "").Replace("<eSocial xmlns=\"http://www.esocial.gov.br/schema/evt/evtBasesTrab/v_S_01_03_00\">", "").Replace("<eSocial xmlns=\"http://www.esocial.gov.br/schema/evt/evtIrrfBenef/v_S_01_03_00\">", "").Replace("<eSocial xmlns=\"http://www.esocial.gov.br/schema/evt/evtIrrf/v_S_01_03_00\">", "").Replace("<eSocial xmlns=\"http://www.esocial.gov.br/schema/evt/evtCS/v_S_01_03_00\">", "").Replace("<eSocial xmlns=\"http://www.esocial.gov.br/schema/evt/evtBasesFGTS/v_S_01_03_00\">", "").Replace("<eSocial xmlns=\"http://www.esocial.gov.br/schema/evt/evtFGTS/v_S_01_03_00\">", "").Replace("<eSocial xmlns=\"http://www.esocial.gov.br/schema/evt/evtBasesTrab/v_S_01_02_00\">", "").Replace("<eSocial xmlns=\"http://www.esocial.gov.br/schema/evt/evtIrrfBenef/v_S_01_02_00\">", "").Replace("<eSocial xmlns=\"http://www.esocial.gov.br/schema/evt/evtIrrf/v_S_01_02_00\">", "").Replace("<eSocial xmlns=\"http://www.esocial.gov.br/schema/evt/evtCS/v_S_01_02_00\">", "").Replace("<eSocial xmlns=\"http://www.esocial.gov.br/schema/evt/evtBasesFGTS/v_S_01_02_00\">", "").Replace("<eSocial xmlns=\"http://www.esocial.gov.br/schema/evt/evtFGTS/v_S_01_02_00\">", "").Replace("</eSocial>", "").Replace("</retornoEvento>", "</retornoEvento><totalizadores>").Replace("</evento>", "</totalizadores></evento>") + "</eSocial>").ReplaceFirst("</retornoEvento><totalizadores>", "</retornoEvento>"), typeof(ConsultaRetorno));
                // Stored occurrences are deleted before new ones are gathered. AddOcorrencias at
                // the end then persists the whole collection.
                this.spedService.RemoveOcorrencias(eSocialControle.Ocorrencias.ToArray());
                // A status code of 101 clears DataRetorno. The totalizer records below cast
                // DataRetorno to DateTime, so they need it to be non-null.
                if (consulta.RetornoProcessamentoLoteEventos.StatusESocial.Codigo == 101) eSocialControle.DataRetorno = null;

                // The null-conditional makes a null event list compare as false, as an empty one
                // does, so both go to the batch-status branch in the else below.
                if (consulta.RetornoProcessamentoLoteEventos?.RetornoEventos.Count > 0)
                {
                    // The totalizer list belongs to this outer return, not to the inner returns.
                    // It is therefore walked again for every inner return that has a receipt.
                    foreach (var retornoEvento in consulta.RetornoProcessamentoLoteEventos?.RetornoEventos)
                    {
                        // Each inner return updates the same parent record, so with several inner
                        // returns the record ends up with the processing data of the last one.
                        foreach (var retornoEvento2 in retornoEvento.RetornoEvento2)
                        {
                            // Every inner return overwrites these fields, so the last one
                            // processed wins.
                            eSocialControle.CodigoResposta = retornoEvento2.DadosProcessamento.Codigo;
                            // The response text is cut to 300 characters before it is stored.
                            eSocialControle.DescricaoResposta = retornoEvento2.DadosProcessamento.Resposta.SubstringMaxLength(0, 300);
                            eSocialControle.VersaoAppProcessamento = retornoEvento2.DadosProcessamento.VersaoAplicativo;
                            eSocialControle.DataHoraProcessamento = retornoEvento2.DadosProcessamento.DataHoraProcessamento;
                            // A receipt takes priority: occurrences on an inner return that has a
                            // receipt are not recorded. Occurrences are only gathered in the else
                            // branches.
                            if (retornoEvento2.Recibo != null)
                            {
                                eSocialControle.NumeroRecibo = retornoEvento2.Recibo.NumeroRecibo;
                                eSocialControle.HashRecibo = retornoEvento2.Recibo.Hash;
                                // A receipt clears any earlier error message on the record.
                                eSocialControle.Mensagem = null;
                                // For the preliminary-registration event type, the receipt is
                                // copied onto the Preliminar whose id is held in ChaveSecundaria.
                                // A non-numeric key becomes 0.
                                if (eSocialControle.TipoEventoId == TIPO_EVENTO_REGISTRO_PRELIMINAR)
                                {
                                    Preliminar preliminar = this.folhaService.GetPreliminarById(ConvertUtils.ToInt32(eSocialControle.ChaveSecundaria, 0));
                                    // A missing Preliminar, including the id 0 that a non-numeric
                                    // key produces, is skipped silently; the control record still
                                    // keeps the receipt.
                                    if (preliminar != null)
                                    {
                                        preliminar.NumeroRecibo = eSocialControle.NumeroRecibo;
                                        this.folhaService.UpdatePreliminar(preliminar);
                                    }
                                }
                                // When type 41 carries one of these excluded types, the control
                                // records tied to NumeroReciboRetificarExcluir for the same
                                // company are deleted.
                                if (eSocialControle.TipoEventoId == (int)eTipoEventoESocial.S3000 && eSocialControle.TipoEventoExcluirId.In(12, 15, 36, 39))
                                {
                                    // This lookup is keyed by company and the receipt being
                                    // excluded. The type 21 lookup below calls the same method
                                    // with Periodo in place of the receipt.
                                    IEnumerable<ESocialControle> rtce = this.spedService.GetAllESocialRetorno(eSocialControle.EmpresaId, eSocialControle.NumeroReciboRetificarExcluir);

                                    // Each matching record is removed individually. The parent
                                    // record is not excluded from the loop by any check here.
                                    foreach (ESocialControle er in rtce)
                                    {
                                        this.spedService.RemoveEsocialControle(er);
                                    }
                                }
                                // For type 21, the control records of the company for the same
                                // Periodo are deleted.
                                if (eSocialControle.TipoEventoId == 21)
                                {
                                    // The two deletion blocks depend on different TipoEventoId
                                    // values (41 and 21), so at most one of them runs for a given
                                    // record.
                                    IEnumerable<ESocialControle> rtce = this.spedService.GetAllESocialRetorno(eSocialControle.EmpresaId, eSocialControle.Periodo);

                                    foreach (ESocialControle er in rtce)
                                    {
                                        this.spedService.RemoveEsocialControle(er);
                                    }
                                }
                                // The six checks below are independent. One totalizer with several
                                // populated blocks yields several control records, one per block,
                                // each with its own contributions.
                                foreach (var totalizador in retornoEvento.Totalizador)
                                {
                                    // Event type 41 never produces totalizer records; only its
                                    // receipt and the deletions above are handled.
                                    if (!string.IsNullOrEmpty(totalizador.EventoBasesTrabalhista.Id) && eSocialControle.TipoEventoId != (int)eTipoEventoESocial.S3000)
                                    {
                                        // Acao is "I" on every generated record. Apart from
                                        // Periodo, ProtocoloEnvio, TipoEventoId and Tipo, every
                                        // field set here is copied from the parent control record.
                                        ESocialControle esControle = new ESocialControle();
                                        esControle.Acao = "I";
                                        // The new record takes its event, send and return dates
                                        // from the parent's DataRetorno.
                                        esControle.DataEvento = (DateTime)eSocialControle.DataRetorno;
                                        esControle.ChaveSecundaria = eSocialControle.ChaveSecundaria;
                                        esControle.CodigoResposta = eSocialControle.CodigoResposta;
                                        esControle.DataEnvio = eSocialControle.DataRetorno;
                                        esControle.DataHoraProcessamento = eSocialControle.DataHoraProcessamento;
                                        esControle.DataRetorno = eSocialControle.DataRetorno;
                                        esControle.DescricaoResposta = eSocialControle.DescricaoResposta;
                                        esControle.EmpresaId = eSocialControle.EmpresaId;
                                        esControle.HashRecibo = eSocialControle.HashRecibo;
                                        esControle.Mensagem = eSocialControle.Mensagem;
                                        esControle.NumeroRecibo = eSocialControle.NumeroRecibo;
                                        // The record's Periodo is day 1 of the computation period.
                                        // A "yyyy-MM" value uses year from characters 0-3 and
                                        // month from characters 5-6. A 4-character "yyyy" value
                                        // becomes December 1 of that year.
                                        esControle.Periodo = new DateTime(Convert.ToInt32(totalizador.EventoBasesTrabalhista.IdentificacaoEvento.PeriodoApuracao.Substring(0, 4)), totalizador.EventoBasesTrabalhista.IdentificacaoEvento.PeriodoApuracao.Length == 4 ? 12 : Convert.ToInt32(totalizador.EventoBasesTrabalhista.IdentificacaoEvento.PeriodoApuracao.Substring(5, 2)), 1);
                                        // ProtocoloEnvio holds the base-file receipt of the
                                        // totalizer, not a send protocol.
                                        esControle.ProtocoloEnvio = totalizador.EventoBasesTrabalhista.IdentificacaoEvento.RecArqBase;
                                        esControle.TipoAmbiente = eSocialControle.TipoAmbiente;
                                        // 42 marks records built from EventoBasesTrabalhista. The
                                        // blocks below use 43, 48, 44, 45 and 46, in that order.
                                        esControle.TipoEventoId = 42;
                                        // Source event type 36 forces Tipo 1 and 39 forces Tipo 2;
                                        // any other type inherits the parent's Tipo.
                                        if (eSocialControle.TipoEventoId == 36)
                                        {
                                            esControle.Tipo = 1;
                                        }
                                        else if (eSocialControle.TipoEventoId == 39)
                                        {
                                            esControle.Tipo = 2;
                                        }
                                        else
                                        {
                                            esControle.Tipo = eSocialControle.Tipo;
                                        }
                                        esControle.VersaoAppProcessamento = eSocialControle.VersaoAppProcessamento;
                                        esControle.XmlConsultaEnvio = eSocialControle.XmlConsultaEnvio;
                                        esControle.XmlConsultaRetorno = eSocialControle.XmlConsultaRetorno;
                                        esControle.XmlEnvio = eSocialControle.XmlEnvio;
                                        esControle.XmlRetorno = eSocialControle.XmlRetorno;
                                        // The record is inserted before any contribution is built,
                                        // so a totalizer whose amounts are all zero still leaves a
                                        // control record with no contribution rows.
                                        this.spedService.AddESocialControle(esControle);

                                        // A Tipo 1 contribution is added only when the
                                        // insured-contribution value is positive.
                                        if (totalizador.EventoBasesTrabalhista.InformacaoContribuicaoPrevidenciariaCalculo != null && totalizador.EventoBasesTrabalhista.InformacaoContribuicaoPrevidenciariaCalculo.VrCpSeg > 0)
                                        {
                                            ESocialContribuicao esC = new ESocialContribuicao();
                                            // ESocialControleId is read after AddESocialControle,
                                            // so the id must already be filled in by that call.
                                            // Keep the insert before building the contribution.
                                            esC.ESocialControleId = esControle.ESocialControleId;
                                            // Contribution Tipo values 1 through 8 are each
                                            // written in exactly one place in this method, so a
                                            // Tipo tells which block and which amount produced the
                                            // row.
                                            esC.Tipo = 1;
                                            esC.Valor = totalizador.EventoBasesTrabalhista.InformacaoContribuicaoPrevidenciariaCalculo.VrCpSeg;
                                            this.spedService.AddESocialContribuicao(esC);
                                        }

                                        // Both the PIS/PASEP block and its establishment list must
                                        // be non-null. The category and base lists inside are read
                                        // without null checks.
                                        if (totalizador.EventoBasesTrabalhista.InformacaoPisPasep != null &&
                                            totalizador.EventoBasesTrabalhista.InformacaoPisPasep.IdentificacaoEstabelecimento != null)
                                        {
                                            // Running total over every base of every category in
                                            // every establishment. For example, two establishments
                                            // with bases 1000 and 2345 give 3345, which is stored
                                            // as 33.45.
                                            double somaPisPasep = 0;
                                            foreach (var estabelecimento in totalizador.EventoBasesTrabalhista.InformacaoPisPasep.IdentificacaoEstabelecimento)
                                            {
                                                foreach (var categoria in estabelecimento.InformacaoCategoriaPisPasep)
                                                {
                                                    foreach (var basePisPasep in categoria.InformacaoBasePisPasep)
                                                    {
                                                        somaPisPasep += basePisPasep.Valor;
                                                    }
                                                }
                                            }
                                            // A zero or negative total adds no row, but the
                                            // control record inserted above remains.
                                            if (somaPisPasep > 0)
                                            {
                                                ESocialContribuicao esC = new ESocialContribuicao();
                                                esC.ESocialControleId = esControle.ESocialControleId;
                                                esC.Tipo = 2;
                                                // Only this PIS/PASEP total is divided by 100. Bases
                                                // summing to 12345 are stored as 123.45.
                                                esC.Valor = somaPisPasep / 100;
                                                this.spedService.AddESocialContribuicao(esC);
                                            }
                                        }
                                    }
                                    // 43 marks records built from EventoIrrfBeneficiario. Unlike
                                    // 42 and 48, their Tipo is always the parent's, with no
                                    // override for types 36 or 39.
                                    if (!string.IsNullOrEmpty(totalizador.EventoIrrfBeneficiario.Id) && eSocialControle.TipoEventoId != (int)eTipoEventoESocial.S3000)
                                    {
                                        ESocialControle esControle = new ESocialControle();
                                        esControle.Acao = "I";
                                        esControle.DataEvento = (DateTime)eSocialControle.DataRetorno;
                                        esControle.ChaveSecundaria = eSocialControle.ChaveSecundaria;
                                        esControle.CodigoResposta = eSocialControle.CodigoResposta;
                                        esControle.DataEnvio = eSocialControle.DataRetorno;
                                        esControle.DataHoraProcessamento = eSocialControle.DataHoraProcessamento;
                                        esControle.DataRetorno = eSocialControle.DataRetorno;
                                        esControle.DescricaoResposta = eSocialControle.DescricaoResposta;
                                        esControle.EmpresaId = eSocialControle.EmpresaId;
                                        esControle.HashRecibo = eSocialControle.HashRecibo;
                                        esControle.Mensagem = eSocialControle.Mensagem;
                                        esControle.NumeroRecibo = eSocialControle.NumeroRecibo;
                                        // This uses the same period rule as the 42 record. A
                                        // PeriodoApuracao shorter than 4 characters, or 5 or 6
                                        // characters long, makes Substring throw, which ends the
                                        // method through its finally block.
                                        esControle.Periodo = new DateTime(Convert.ToInt32(totalizador.EventoIrrfBeneficiario.IdentificacaoEvento.PeriodoApuracao.Substring(0, 4)), totalizador.EventoIrrfBeneficiario.IdentificacaoEvento.PeriodoApuracao.Length == 4 ? 12 : Convert.ToInt32(totalizador.EventoIrrfBeneficiario.IdentificacaoEvento.PeriodoApuracao.Substring(5, 2)), 1);
                                        // As with 42 and 48, the protocol is the identification
                                        // block's RecArqBase.
                                        esControle.ProtocoloEnvio = totalizador.EventoIrrfBeneficiario.IdentificacaoEvento.RecArqBase;
                                        esControle.TipoAmbiente = eSocialControle.TipoAmbiente;
                                        esControle.TipoEventoId = 43;
                                        esControle.Tipo = eSocialControle.Tipo;
                                        esControle.VersaoAppProcessamento = eSocialControle.VersaoAppProcessamento;
                                        esControle.XmlConsultaEnvio = eSocialControle.XmlConsultaEnvio;
                                        esControle.XmlConsultaRetorno = eSocialControle.XmlConsultaRetorno;
                                        esControle.XmlEnvio = eSocialControle.XmlEnvio;
                                        esControle.XmlRetorno = eSocialControle.XmlRetorno;
                                        this.spedService.AddESocialControle(esControle);

                                        // The total starts at zero, so a missing
                                        // TotalizadorImpostoRenda leaves 0 and adds no Tipo 3 row.
                                        // Monthly entries of 150 plus 0 and 80 plus 20 give 250.
                                        double countIRRFCR = 0;
                                        // Monthly and thirteenth-salary amounts are summed
                                        // together into one Tipo 3 value.
                                        if (totalizador.EventoIrrfBeneficiario.IdentificacaoTrabalhadorIrrf.TotalizadorImpostoRenda != null)
                                        {
                                            foreach (var e in totalizador.EventoIrrfBeneficiario.IdentificacaoTrabalhadorIrrf.TotalizadorImpostoRenda.ConsolidacaoApuracaoMensal)
                                            {
                                                countIRRFCR += e.ValorCRMensal;
                                                countIRRFCR += e.ValorCR13Mensal;
                                            }
                                        }
                                        if (countIRRFCR > 0)
                                        {
                                            ESocialContribuicao esC = new ESocialContribuicao();
                                            esC.ESocialControleId = esControle.ESocialControleId;
                                            esC.Tipo = 3;
                                            esC.Valor = countIRRFCR;
                                            this.spedService.AddESocialContribuicao(esC);
                                        }
                                    }
                                    // 48 marks records built from EventoBasesFgts. They use the
                                    // same 36/39 override of Tipo as the 42 records.
                                    if (!string.IsNullOrEmpty(totalizador.EventoBasesFgts.Id) && eSocialControle.TipoEventoId != (int)eTipoEventoESocial.S3000)
                                    {
                                        ESocialControle esControle = new ESocialControle();
                                        esControle.Acao = "I";
                                        esControle.DataEvento = (DateTime)eSocialControle.DataRetorno;
                                        esControle.ChaveSecundaria = eSocialControle.ChaveSecundaria;
                                        esControle.CodigoResposta = eSocialControle.CodigoResposta;
                                        esControle.DataEnvio = eSocialControle.DataRetorno;
                                        esControle.DataHoraProcessamento = eSocialControle.DataHoraProcessamento;
                                        esControle.DataRetorno = eSocialControle.DataRetorno;
                                        esControle.DescricaoResposta = eSocialControle.DescricaoResposta;
                                        esControle.EmpresaId = eSocialControle.EmpresaId;
                                        esControle.HashRecibo = eSocialControle.HashRecibo;
                                        esControle.Mensagem = eSocialControle.Mensagem;
                                        esControle.NumeroRecibo = eSocialControle.NumeroRecibo;
                                        esControle.Periodo = new DateTime(Convert.ToInt32(totalizador.EventoBasesFgts.IdentificacaoEvento.PeriodoApuracao.Substring(0, 4)), totalizador.EventoBasesFgts.IdentificacaoEvento.PeriodoApuracao.Length == 4 ? 12 : Convert.ToInt32(totalizador.EventoBasesFgts.IdentificacaoEvento.PeriodoApuracao.Substring(5, 2)), 1);
                                        esControle.ProtocoloEnvio = totalizador.EventoBasesFgts.IdentificacaoEvento.RecArqBase;
                                        esControle.TipoAmbiente = eSocialControle.TipoAmbiente;
                                        esControle.TipoEventoId = 48;
                                        if (eSocialControle.TipoEventoId == 36)
                                        {
                                            esControle.Tipo = 1;
                                        }
                                        else if (eSocialControle.TipoEventoId == 39)
                                        {
                                            esControle.Tipo = 2;
                                        }
                                        else
                                        {
                                            esControle.Tipo = eSocialControle.Tipo;
                                        }
                                        esControle.VersaoAppProcessamento = eSocialControle.VersaoAppProcessamento;
                                        esControle.XmlConsultaEnvio = eSocialControle.XmlConsultaEnvio;
                                        esControle.XmlConsultaRetorno = eSocialControle.XmlConsultaRetorno;
                                        esControle.XmlEnvio = eSocialControle.XmlEnvio;
                                        esControle.XmlRetorno = eSocialControle.XmlRetorno;
                                        this.spedService.AddESocialControle(esControle);

                                        if (totalizador.EventoBasesFgts.InformacaoFgts != null)
                                        {
                                            // Only the first establishment and lotação path is
                                            // read. A null anywhere along the optional chain skips
                                            // the Tipo 4 sum.
                                            if (totalizador.EventoBasesFgts.InformacaoFgts.IdentificacaoEstabelecimento?.IdentificacaoLotacao
                                                        ?.InformacaoTrabalhadorFgts?.InformacaoBaseFgts?.BasePeriodoApuracao != null)
                                            {
                                                // Every BasePeriodoApuracao value under that single
                                                // path is added. Values of 500 and 250.5 give a Tipo
                                                // 4 amount of 750.5.
                                                double countFGTS = totalizador.EventoBasesFgts.InformacaoFgts.IdentificacaoEstabelecimento.
                                                                IdentificacaoLotacao.InformacaoTrabalhadorFgts.InformacaoBaseFgts.BasePeriodoApuracao.Sum(v => v.Valor);
                                                if (countFGTS > 0)
                                                {
                                                    ESocialContribuicao esC = new ESocialContribuicao();
                                                    esC.ESocialControleId = esControle.ESocialControleId;
                                                    esC.Tipo = 4;
                                                    esC.Valor = countFGTS;
                                                    this.spedService.AddESocialContribuicao(esC);
                                                }
                                            }
                                        }
                                    }
                                    // 44 marks records built from EventoCS.
                                    // InformacaoContribuicaoSocial is read without a null check,
                                    // both for the protocol and for the two sums below.
                                    if (!string.IsNullOrEmpty(totalizador.EventoCS.Id) && eSocialControle.TipoEventoId != (int)eTipoEventoESocial.S3000)
                                    {
                                        ESocialControle esControle = new ESocialControle();
                                        esControle.Acao = "I";
                                        esControle.DataEvento = (DateTime)eSocialControle.DataRetorno;
                                        esControle.ChaveSecundaria = eSocialControle.ChaveSecundaria;
                                        esControle.CodigoResposta = eSocialControle.CodigoResposta;
                                        esControle.DataEnvio = eSocialControle.DataRetorno;
                                        esControle.DataHoraProcessamento = eSocialControle.DataHoraProcessamento;
                                        esControle.DataRetorno = eSocialControle.DataRetorno;
                                        esControle.DescricaoResposta = eSocialControle.DescricaoResposta;
                                        esControle.EmpresaId = eSocialControle.EmpresaId;
                                        esControle.HashRecibo = eSocialControle.HashRecibo;
                                        esControle.Mensagem = eSocialControle.Mensagem;
                                        esControle.NumeroRecibo = eSocialControle.NumeroRecibo;
                                        esControle.Periodo = new DateTime(Convert.ToInt32(totalizador.EventoCS.IdentificacaoEvento.PeriodoApuracao.Substring(0, 4)), totalizador.EventoCS.IdentificacaoEvento.PeriodoApuracao.Length == 4 ? 12 : Convert.ToInt32(totalizador.EventoCS.IdentificacaoEvento.PeriodoApuracao.Substring(5, 2)), 1);
                                        // For CS and IRRF totals the protocol comes from the
                                        // contribution or tax block's base-file receipt.
                                        esControle.ProtocoloEnvio = totalizador.EventoCS.InformacaoContribuicaoSocial.NumeroReciboArquivoBase;
                                        esControle.TipoAmbiente = eSocialControle.TipoAmbiente;
                                        esControle.TipoEventoId = 44;
                                        esControle.Tipo = eSocialControle.Tipo;
                                        esControle.VersaoAppProcessamento = eSocialControle.VersaoAppProcessamento;
                                        esControle.XmlConsultaEnvio = eSocialControle.XmlConsultaEnvio;
                                        esControle.XmlConsultaRetorno = eSocialControle.XmlConsultaRetorno;
                                        esControle.XmlEnvio = eSocialControle.XmlEnvio;
                                        esControle.XmlRetorno = eSocialControle.XmlRetorno;
                                        this.spedService.AddESocialControle(esControle);

                                        // Tipo 5 takes the single insured-contribution value as it
                                        // is, with no summing.
                                        if (totalizador.EventoCS.InformacaoContribuicaoSocial.InformacaoContribuicaoPrevidenciariaSegurado != null)
                                        {
                                            double countINSSEG = totalizador.EventoCS.InformacaoContribuicaoSocial.InformacaoContribuicaoPrevidenciariaSegurado.ValorContribuicaoPrevidenciaSegurado;
                                            if (countINSSEG > 0)
                                            {
                                                ESocialContribuicao esC = new ESocialContribuicao();
                                                esC.ESocialControleId = esControle.ESocialControleId;
                                                esC.Tipo = 5;
                                                esC.Valor = countINSSEG;
                                                this.spedService.AddESocialContribuicao(esC);
                                            }
                                        }

                                        if (totalizador.EventoCS.InformacaoContribuicaoSocial.InformacoesConsolidadasContribuicaoPrevidenciariaCodigoReceita != null)
                                        {
                                            // With entries 830102 = 100, 830122 = 50 and any other
                                            // code = 70, the Tipo 6 value is 150.
                                            double countINSSEC = 0;
                                            foreach (var e in totalizador.EventoCS.InformacaoContribuicaoSocial.InformacoesConsolidadasContribuicaoPrevidenciariaCodigoReceita)
                                            {
                                                // Only these two revenue codes count toward the Tipo
                                                // 6 total; all other codes are ignored.
                                                if (e.CodigoReceita == "830102" || e.CodigoReceita == "830122")
                                                {
                                                    countINSSEC += e.Valor;
                                                }
                                            }
                                            if (countINSSEC > 0)
                                            {
                                                ESocialContribuicao esC = new ESocialContribuicao();
                                                esC.ESocialControleId = esControle.ESocialControleId;
                                                esC.Tipo = 6;
                                                esC.Valor = countINSSEC;
                                                this.spedService.AddESocialContribuicao(esC);
                                            }
                                        }
                                    }
                                    // 45 marks records built from EventoIrrf. Tipo is inherited
                                    // from the parent with no override.
                                    if (!string.IsNullOrEmpty(totalizador.EventoIrrf.Id) && eSocialControle.TipoEventoId != (int)eTipoEventoESocial.S3000)
                                    {
                                        ESocialControle esControle = new ESocialControle();
                                        esControle.Acao = "I";
                                        esControle.DataEvento = (DateTime)eSocialControle.DataRetorno;
                                        esControle.ChaveSecundaria = eSocialControle.ChaveSecundaria;
                                        esControle.CodigoResposta = eSocialControle.CodigoResposta;
                                        esControle.DataEnvio = eSocialControle.DataRetorno;
                                        esControle.DataHoraProcessamento = eSocialControle.DataHoraProcessamento;
                                        esControle.DataRetorno = eSocialControle.DataRetorno;
                                        esControle.DescricaoResposta = eSocialControle.DescricaoResposta;
                                        esControle.EmpresaId = eSocialControle.EmpresaId;
                                        esControle.HashRecibo = eSocialControle.HashRecibo;
                                        esControle.Mensagem = eSocialControle.Mensagem;
                                        esControle.NumeroRecibo = eSocialControle.NumeroRecibo;
                                        esControle.Periodo = new DateTime(Convert.ToInt32(totalizador.EventoIrrf.IdentificacaoEvento.PeriodoApuracao.Substring(0, 4)), totalizador.EventoIrrf.IdentificacaoEvento.PeriodoApuracao.Length == 4 ? 12 : Convert.ToInt32(totalizador.EventoIrrf.IdentificacaoEvento.PeriodoApuracao.Substring(5, 2)), 1);
                                        esControle.ProtocoloEnvio = totalizador.EventoIrrf.InformacaoIRRF.NumeroReciboArquivoBase;
                                        esControle.TipoAmbiente = eSocialControle.TipoAmbiente;
                                        esControle.TipoEventoId = 45;
                                        esControle.Tipo = eSocialControle.Tipo;
                                        esControle.VersaoAppProcessamento = eSocialControle.VersaoAppProcessamento;
                                        esControle.XmlConsultaEnvio = eSocialControle.XmlConsultaEnvio;
                                        esControle.XmlConsultaRetorno = eSocialControle.XmlConsultaRetorno;
                                        esControle.XmlEnvio = eSocialControle.XmlEnvio;
                                        esControle.XmlRetorno = eSocialControle.XmlRetorno;
                                        this.spedService.AddESocialControle(esControle);

                                        if (totalizador.EventoIrrf.InformacaoIRRF.InformacoesConsolidadaCodigoReceitaMensal != null)
                                        {
                                            // Sums ValorMensal over every consolidated entry. An
                                            // empty list sums to 0 and adds no Tipo 7 row.
                                            double countIRRF = totalizador.EventoIrrf.InformacaoIRRF.InformacoesConsolidadaCodigoReceitaMensal.Sum(v => v.ValorMensal);
                                            if (countIRRF > 0)
                                            {
                                                ESocialContribuicao esC = new ESocialContribuicao();
                                                esC.ESocialControleId = esControle.ESocialControleId;
                                                esC.Tipo = 7;
                                                esC.Valor = countIRRF;
                                                this.spedService.AddESocialContribuicao(esC);
                                            }
                                        }
                                    }
                                    // 46 marks records built from EventoFGTS. The protocol is the
                                    // base-file receipt of its InformacaoFgts block.
                                    if (!string.IsNullOrEmpty(totalizador.EventoFGTS.Id) && eSocialControle.TipoEventoId != (int)eTipoEventoESocial.S3000)
                                    {
                                        ESocialControle esControle = new ESocialControle();
                                        esControle.Acao = "I";
                                        esControle.DataEvento = (DateTime)eSocialControle.DataRetorno;
                                        esControle.ChaveSecundaria = eSocialControle.ChaveSecundaria;
                                        esControle.CodigoResposta = eSocialControle.CodigoResposta;
                                        esControle.DataEnvio = eSocialControle.DataRetorno;
                                        esControle.DataHoraProcessamento = eSocialControle.DataHoraProcessamento;
                                        esControle.DataRetorno = eSocialControle.DataRetorno;
                                        esControle.DescricaoResposta = eSocialControle.DescricaoResposta;
                                        esControle.EmpresaId = eSocialControle.EmpresaId;
                                        esControle.HashRecibo = eSocialControle.HashRecibo;
                                        esControle.Mensagem = eSocialControle.Mensagem;
                                        esControle.NumeroRecibo = eSocialControle.NumeroRecibo;
                                        esControle.Periodo = new DateTime(Convert.ToInt32(totalizador.EventoFGTS.IdentificacaoEvento.PeriodoApuracao.Substring(0, 4)), totalizador.EventoFGTS.IdentificacaoEvento.PeriodoApuracao.Length == 4 ? 12 : Convert.ToInt32(totalizador.EventoFGTS.IdentificacaoEvento.PeriodoApuracao.Substring(5, 2)), 1);
                                        esControle.ProtocoloEnvio = totalizador.EventoFGTS.InformacaoFgts.NumeroReciboArquivoBase;
                                        esControle.TipoAmbiente = eSocialControle.TipoAmbiente;
                                        esControle.TipoEventoId = 46;
                                        esControle.Tipo = eSocialControle.Tipo;
                                        esControle.VersaoAppProcessamento = eSocialControle.VersaoAppProcessamento;
                                        esControle.XmlConsultaEnvio = eSocialControle.XmlConsultaEnvio;
                                        esControle.XmlConsultaRetorno = eSocialControle.XmlConsultaRetorno;
                                        esControle.XmlEnvio = eSocialControle.XmlEnvio;
                                        esControle.XmlRetorno = eSocialControle.XmlRetorno;
                                        this.spedService.AddESocialControle(esControle);

                                        if (totalizador.EventoFGTS.InformacaoFgts != null)
                                        {
                                            // The Tipo 8 sum covers every establishment; one with a
                                            // missing link in this chain adds nothing.
                                            if (totalizador.EventoFGTS.InformacaoFgts.IdentificacaoEstabelecimento != null)
                                            {
                                                // Each establishment adds its own base total, and a
                                                // missing link in its chain adds 0. Establishments
                                                // with bases 300 plus 200, and one without lotação
                                                // data, give 500.
                                                double countFGTS = totalizador.EventoFGTS.InformacaoFgts.IdentificacaoEstabelecimento.Sum(e => e.IdentificacaoLotacao
                                                    ?.InformacaoBaseFGTS?.BasePerApur?.Sum(v => v.Valor) ?? 0);
                                                if (countFGTS > 0)
                                                {
                                                    ESocialContribuicao esC = new ESocialContribuicao();
                                                    esC.ESocialControleId = esControle.ESocialControleId;
                                                    esC.Tipo = 8;
                                                    esC.Valor = countFGTS;
                                                    this.spedService.AddESocialContribuicao(esC);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (retornoEvento2.DadosProcessamento.Ocorrencias?.Count > 0)
                            {
                                if (retornoEvento2.DadosProcessamento.Ocorrencias?.Count > 0)
                                {
                                    // Each occurrence becomes an Ocorrencia linked to the parent
                                    // record. Localizacao is cut to 100 characters and stays null
                                    // when absent.
                                    foreach (var ocorrencia in retornoEvento2.DadosProcessamento.Ocorrencias)
                                    {
                                        Ocorrencia o = new Ocorrencia
                                        {
                                            ESocialControleId = eSocialControle.ESocialControleId,
                                            Tipo = ocorrencia.Tipo,
                                            Codigo = ocorrencia.Codigo,
                                            Descricao = ocorrencia.Descricao,
                                            Localizacao = ocorrencia.Localizacao?.SubstringMaxLength(0, 100)
                                        };
                                        // Occurrence 543 clears IdEvento and prefixes the
                                        // description so the user is told to resend the event.
                                        if (ocorrencia.Codigo == 543)
                                        {
                                            // The cleared IdEvento is written when the finally
                                            // block calls Gravar.
                                            eSocialControle.IdEvento = null;
                                            o.Descricao = "Reenvie o evento - " + ocorrencia.Descricao;
                                        }
                                        // The occurrence is added to the in-memory collection
                                        // only. The database insert happens once, in
                                        // AddOcorrencias, after every return has been handled.
                                        eSocialControle.Ocorrencias.Add(o);
                                    }
                                }
                            }
                            else
                            {
                                // A return with no receipt and no occurrences still records its
                                // processing code and response as a Tipo 1 occurrence.
                                Ocorrencia o = new Ocorrencia();
                                // Unlike DescricaoResposta on the record, which is cut to 300
                                // characters, the response text stored on this occurrence is not
                                // shortened.
                                o.ESocialControleId = eSocialControle.ESocialControleId;
                                o.Tipo = 1;
                                o.Codigo = retornoEvento2.DadosProcessamento.Codigo;
                                o.Descricao = retornoEvento2.DadosProcessamento.Resposta;
                                eSocialControle.Ocorrencias.Add(o);
                            }
                        }
                    }
                }
                else
                {
                    // With no event returns, only the batch-level status is recorded.
                    if (consulta.RetornoProcessamentoLoteEventos.StatusESocial.Ocorrencias.Count > 0)
                    {
                        // Batch-level occurrences are copied without a Localizacao.
                        foreach (var ocorrencia in consulta.RetornoProcessamentoLoteEventos.StatusESocial.Ocorrencias)
                        {
                            Ocorrencia o = new Ocorrencia
                            {
                                ESocialControleId = eSocialControle.ESocialControleId,
                                Tipo = ocorrencia.Tipo,
                                Codigo = ocorrencia.Codigo,
                                Descricao = ocorrencia.Descricao
                            };
                            eSocialControle.Ocorrencias.Add(o);
                        }
                    }
                    else
                    {
                        // Status 101 with no occurrences adds nothing. Any other status code is
                        // recorded as a single occurrence of Tipo 1.
                        if (consulta.RetornoProcessamentoLoteEventos.StatusESocial.Codigo != 101)
                        {
                            Ocorrencia o = new Ocorrencia();
                            o.ESocialControleId = eSocialControle.ESocialControleId;
                            o.Tipo = 1;
                            o.Codigo = consulta.RetornoProcessamentoLoteEventos.StatusESocial.Codigo;
                            o.Descricao = consulta.RetornoProcessamentoLoteEventos.StatusESocial.Descricao;
                            eSocialControle.Ocorrencias.Add(o);
                        }
                    }

                }
                // Occurrences are inserted in a single call after every return has been handled.
                // If an exception occurs earlier, none of the new ones are inserted, although the
                // removal of the stored ones has already run.
                this.spedService.AddOcorrencias(eSocialControle.Ocorrencias.ToArray());
            }
            finally
            {
                // The control record is saved even when parsing or persisting fails, so partial
                // changes made above are written.
                Gravar(eSocialControle);
            }
        }
    }
}
