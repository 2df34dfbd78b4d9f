/*
 * Signs eSocial events into a batch, sends the batch over a certificate-authenticated SOAP client
 * and records the outcome on an ESocialControle record. ObterXmlAssinado serializes and signs one
 * event, adds it to a Lote and returns the batch XML. Transmitir posts that XML through
 * EnviarAsync, stores what was sent and received, and then calls TratarRetorno to read the reply
 * into a protocol number, a message and a list of occurrences. Results are persisted through
 * Gravar, using businessDataESocial, the service shared by all these methods.
 */
using System.ServiceModel;
using Drararel.Framework.Core.Enum;
using Drararel.Framework.Core.XML;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.eSocial.Envio;
using Drararel.VisualContab.DomainModel.eSocial.Consulta;
using Drararel.VisualContab.DomainModel.Geral;
using System;
using System.Linq;
using System.Xml.Linq;
using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.Framework.Core.Utils;
using System.Threading.Tasks;
using eSocialWS;

namespace Drararel.VisualContab.Services.Sped.eSocial.Interfaces
{
  /// <summary>
  /// TipoXML is the event payload type that ObterXmlAssinado serializes and signs, and it must be a
  /// reference type.
  /// </summary>
  public abstract class GenericTransmissaoESocial<TipoXML> : IGenericTransmissaoESocial<TipoXML> where TipoXML : class
    {
        /// <summary>
        /// Used both to save the control record and to remove and add its occurrence rows.
        /// </summary>
        public readonly IESocialService businessDataESocial;
        private const string URL_HOMOLOGACAO_WEBSERVICE_ENVIO = "https://webservices.producaorestrita.esocial.gov.br/servicos/empregador/enviarloteeventos/WsEnviarLoteEventos.svc";
        private const string URL_PRODUCAO_WEBSERVICE_ENVIO = "https://webservices.envio.esocial.gov.br/servicos/empregador/enviarloteeventos/WsEnviarLoteEventos.svc";

        public GenericTransmissaoESocial(IESocialService businessDataESocial)
        {
            this.businessDataESocial = businessDataESocial;
        }

        /// <summary>
        /// Builds a new binding, endpoint and client on every call, so nothing is reused between
        /// sends.
        /// </summary>
        public async Task<EnviarLoteEventosResponse> EnviarAsync(XElement element, Certificado certificado, int tipoAmbiente)
        {
            BasicHttpBinding basicHttpBinding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
            // Sending and receiving each wait up to 3 minutes (0 h, 3 min, 0 s) before the call
            // times out.
            basicHttpBinding.ReceiveTimeout = new TimeSpan(0, 3, 0);
            basicHttpBinding.SendTimeout = new TimeSpan(0, 3, 0);
            // Transport security with certificate credentials means the call runs over HTTPS and
            // authenticates with the client certificate attached to wsClient below.
            basicHttpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;

            // ENDERECO PARA WS
            EndpointAddress endpointAddress = new EndpointAddress(EnderecoWebService.Obter(tipoAmbiente == 1 ? URL_HOMOLOGACAO_WEBSERVICE_ENVIO : URL_PRODUCAO_WEBSERVICE_ENVIO));
            // REALIZA O ENVIO
            System.Security.Cryptography.X509Certificates.X509Certificate2 pCertificado = Drararel.Framework.Certificado.Certificado.GetCertificate(certificado.NumeroCertificado, true);

            // endpointAddress is built from URL_HOMOLOGACAO_WEBSERVICE_ENVIO only when
            // tipoAmbiente is 1; any other value, including 0, uses URL_PRODUCAO_WEBSERVICE_ENVIO.
            ServicoEnviarLoteEventosClient wsClient = new ServicoEnviarLoteEventosClient(basicHttpBinding, endpointAddress);
            wsClient.ClientCredentials.ClientCertificate.Certificate = pCertificado;

            // The service client takes an XmlElement, so the XElement is converted first.
            var xmlEnvio = element.ToXmlElement();
            return wsClient.EnviarLoteEventosAsync(xmlEnvio).Result;
        }

        /// <summary>
        /// On a send failure, the error text is recorded through TratarRetorno with erros set and
        /// the exception is rethrown. On success, old occurrences are removed, the send is logged
        /// and the reply is parsed.
        /// </summary>
        public virtual async Task Transmitir(XElement element, ESocialControle eSocial, Certificado certificado)
        {
            var retorno = "";
            try
            {
                // The reply is kept as raw OuterXml text so that XmlRetorno can store it as
                // received and TratarRetorno can deserialize it.
                retorno = EnviarAsync(element, certificado, eSocial.TipoAmbiente).Result.Body.EnviarLoteEventosResult.OuterXml;
            }
            catch (Exception ex)
            {
                // The exception message becomes the text TratarRetorno tries to parse. If it is
                // not a valid reply, TratarRetorno's catch stores it as a code 999 occurrence and
                // as Mensagem.
                retorno = ex.Message;
                TratarRetorno(eSocial, retorno, true);
                throw;
            }

            // Occurrences stored from an earlier attempt are removed before the new reply is read.
            businessDataESocial.RemoveOcorrencias(eSocial.Ocorrencias.ToArray());
            eSocial.XmlEnvio = element.ToString(SaveOptions.DisableFormatting);
            eSocial.DataEnvio = DateTime.Now;
            eSocial.XmlRetorno = retorno;
            // Processing fields from any earlier result are cleared, so none of them survive next
            // to the new send.
            eSocial.DataRetorno = null;
            eSocial.CodigoResposta = null;
            eSocial.DataHoraProcessamento = null;
            eSocial.DescricaoResposta = null;
            eSocial.Mensagem = null;
            // The send is saved first, and TratarRetorno then saves again with whatever it reads
            // from the reply.
            Gravar(eSocial);

            TratarRetorno(eSocial, retorno);
        }

        /// <summary>
        /// Mutates lote by appending one Evento per call, so calling it twice on one Lote yields a
        /// batch with two events.
        /// </summary>
        public virtual XElement ObterXmlAssinado(Lote lote, string idEvento, TipoXML items, Certificado certificado)
        {
            try
            {
                var stringretorno = items.ToXMLWithoutSpaces().Trim();
                // A null or empty SenhaCertificado is passed to the signer as an empty string.
                stringretorno = Drararel.Framework.Certificado.Certificado.Assinar(
                    stringretorno, null, "0",
                    certificado.NumeroCertificado,
                    string.IsNullOrEmpty(certificado.SenhaCertificado) ?
                    "" : certificado.SenhaCertificado,
                    certificado.TipoCertificado,
                    certificado.ModoCertificado, true);

                // The signed text is parsed back into an XElement so it can become this event's
                // element in the batch.
                lote.EnvioLoteEventos.Eventos.Add(new Evento() { Id = idEvento, Elemento = XElement.Parse(stringretorno) });
            }
            catch (Exception ex)
            {
                // Any serialization, signing or parse failure above is rethrown as a plain
                // Exception carrying a certificate hint plus the original message.
                throw new Exception("Não foi possível assinar o XML. Verifique o certificado! " + ex.Message);
            }
            // The whole batch is serialized and the literal <elemento> and </elemento> tags are
            // stripped, so each signed event sits directly in its parent. This step is outside the
            // try, so its failures are not rewrapped.
            return XElement.Parse(XmlUtils.ToXML(lote).Replace("<elemento>", "").Replace("</elemento>", ""));
        }

        public virtual void TratarRetorno(ESocialControle eSocialControle, string retornoEnvio, bool erros = false)
        {
            RetornoEnvio retorno;
            try
            {
                retorno = (RetornoEnvio)XmlUtils.ToObject(retornoEnvio, typeof(RetornoEnvio));

                // A null parse result leaves the record untouched and unsaved.
                if (retorno != null)
                {
                    eSocialControle.XmlRetorno = retornoEnvio;
                    // When a protocol number is present, the message is cleared and the
                    // occurrences are left as they are.
                    if (retorno.RetornoEnvioLote.DadosRecepcaoLote?.ProtocoloEnvio != null)
                    {
                        eSocialControle.Mensagem = "";
                        eSocialControle.ProtocoloEnvio = retorno.RetornoEnvioLote.DadosRecepcaoLote.ProtocoloEnvio;
                    }
                    else
                    {
                        eSocialControle.ProtocoloEnvio = null;

                        // Without a protocol, any status other than Sucesso201 leads to the
                        // occurrence rebuild below. A 201 status without a protocol only clears
                        // ProtocoloEnvio before saving.
                        if (retorno.RetornoEnvioLote.Status?.Codigo != (int)StatusRetorno.Sucesso201)
                        {
                            businessDataESocial.RemoveOcorrencias(eSocialControle.Ocorrencias.ToArray());
                            eSocialControle.Mensagem =
                                retorno.RetornoEnvioLote.Status.Descricao?.SubstringMaxLength(0, 500);
                            // Each occurrence returned by the service is copied field by field.
                            // When that list is missing or empty, a single Erro occurrence is
                            // built from the status code and description instead.
                            if (retorno.RetornoEnvioLote.Status.Ocorrencias?.Count > 0)
                                foreach (var x in retorno.RetornoEnvioLote.Status.Ocorrencias)
                                {
                                    var ocorrencia = new Drararel.VisualContab.DomainModel.eSocial.Consulta.Ocorrencia();
                                    ocorrencia.ESocialControleId = eSocialControle.ESocialControleId;
                                    ocorrencia.Tipo = x.Tipo;
                                    ocorrencia.Codigo = x.Codigo;
                                    ocorrencia.Descricao = x.Descricao;
                                    eSocialControle.Ocorrencias.Add(ocorrencia);
                                }
                            else
                            {
                                Drararel.VisualContab.DomainModel.eSocial.Consulta.Ocorrencia ocorrencia = new Drararel.VisualContab.DomainModel.eSocial.Consulta.Ocorrencia()
                                {
                                    ESocialControleId = eSocialControle.ESocialControleId,
                                    Tipo = (int)TipoOcorrencia.Erro,
                                    Codigo = retorno.RetornoEnvioLote.Status.Codigo,
                                    Descricao = retorno.RetornoEnvioLote.Status.Descricao,
                                };
                                eSocialControle.Ocorrencias.Add(ocorrencia);
                            }

                            // AddOcorrencias receives the record's whole Ocorrencias collection,
                            // not only the entries added here.
                            businessDataESocial.AddOcorrencias(eSocialControle.Ocorrencias.ToArray());
                        }
                    }
                    // The record is saved in both the protocol and the no-protocol branch.
                    Gravar(eSocialControle);
                }
            }
            catch
            {
                // Reached on any exception in the parsing or handling above, for example when
                // retornoEnvio is an exception message rather than a reply.
                if (erros)
                {
                    businessDataESocial.RemoveOcorrencias(eSocialControle.Ocorrencias.ToArray());
                    // Uses the fixed code 999 with the raw text as the description, since no
                    // parsed status is available.
                    Drararel.VisualContab.DomainModel.eSocial.Consulta.Ocorrencia ocorrencia = new Drararel.VisualContab.DomainModel.eSocial.Consulta.Ocorrencia()
                    {
                        ESocialControleId = eSocialControle.ESocialControleId,
                        Tipo = (int)TipoOcorrencia.Erro,
                        Codigo = 999,
                        Descricao = retornoEnvio,
                    };
                    eSocialControle.Ocorrencias.Add(ocorrencia);
                    businessDataESocial.AddOcorrencias(eSocialControle.Ocorrencias.ToArray());
                    eSocialControle.ProtocoloEnvio = null;
                }
                // Mensagem gets the full raw text whether or not erros is set, without the
                // SubstringMaxLength call used in the parsed path.
                eSocialControle.Mensagem = retornoEnvio;
                Gravar(eSocialControle);
            }
        }

        /// <summary>
        /// Wraps the single record in a one-element array for UpdateEsocialControle.
        /// </summary>
        public void Gravar(ESocialControle eSocial)
        {
            businessDataESocial.UpdateEsocialControle(new[] { eSocial });
        }

    }
}
