/*
 * Shared base for the EFD-Reinf senders: it signs a built event, wraps it in a batch, posts the
 * batch over HTTPS with the company's client certificate and records the outcome on the
 * ReinfControle row. A subclass builds its event, gets the signed batch from ObterXmlAssinado and
 * passes it to Transmitir. When the HTTP status is a success, Transmitir saves the sent XML and
 * hands the response body to TratarRetorno, which reads the lot status and rewrites the row's
 * occurrences. Each branch of Transmitir ends by saving the row through Gravar, which goes to the
 * injected IReinfService.
 */
using Drararel.Framework.Core.Convert;
using Drararel.Framework.Core.Utils;
using Drararel.Framework.Core.XML;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DomainModel.Reinf;
using Drararel.VisualContab.DomainModel.Reinf.ConsultaRetorno;
using Drararel.VisualContab.DomainModel.Reinf.Controle;
using Drararel.VisualContab.Services.Sped.Reinf.Interfaces;
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml.Linq;

namespace Drararel.VisualContab.Services.Sped.Reinf.Transmissao
{
    public abstract class GenericTransmissaoReinf<TipoXML> : IGenericTransmissaoReinf<TipoXML> where TipoXML : class
    {
        private readonly IReinfService reinfService;
        public GenericTransmissaoReinf(IReinfService reinfService)
        {
            this.reinfService = reinfService;
        }

        const string URL_HOMOLOGACAO_WEBSERVICE_ENVIO_REST = "https://pre-reinf.receita.economia.gov.br/recepcao/lotes";
        const string URL_PRODUCAO_WEBSERVICE_ENVIO_REST = "https://reinf.receita.economia.gov.br/recepcao/lotes";

        /// <summary>
        /// Failures are not thrown to the caller. They are recorded on the row as a code 999
        /// occurrence plus Mensagem, so callers see them only in the saved ReinfControle.
        /// </summary>
        public virtual void Transmitir(XElement element, ReinfControle reinf, Certificado certificado)
        {
            string xmlRetorno = "";
            try
            {
                HttpResponseMessage httpResponse = null;
                X509Certificate2 certificate = Drararel.Framework.Certificado.Certificado.GetCertificate(certificado.NumeroCertificado, true);
                // TipoAmbiente 1 selects the homologation endpoint and any other value the
                // production one; the chosen address is passed through EnderecoWebService.Obter
                // before use.
                string url = EnderecoWebService.Obter(reinf.TipoAmbiente == 1 ? URL_HOMOLOGACAO_WEBSERVICE_ENVIO_REST : URL_PRODUCAO_WEBSERVICE_ENVIO_REST);

                using (var handler = new HttpClientHandler())
                {
                    // The handler forces TLS 1.2 and attaches the company certificate, so the
                    // handshake presents it as the client certificate.
                    handler.SslProtocols = SslProtocols.Tls12;
                    handler.ClientCertificates.Add(certificate);
                    using (var httpClient = new HttpClient(handler))
                    {
                        // Posted unindented, as stored in XmlEnvio: indentation inside the signed event would break its digest.
                        var content = new StringContent(element.ToString(SaveOptions.DisableFormatting), Encoding.UTF8, "application/xml");
                        // The call blocks on .Result; a network or TLS failure surfaces as an
                        // exception and is handled by the catch below.
                        httpResponse = httpClient.PostAsync(url, content).Result;
                        if (httpResponse.IsSuccessStatusCode)
                        {
                            // The body is read only for a success status; on an error status
                            // xmlRetorno stays empty.
                            xmlRetorno = httpResponse.Content.ReadAsStringAsync().Result.ToString();
                        }
                    }
                }

                certificate.Dispose();

                // The same response is checked again after the client and handler are disposed, so
                // the row updates below run outside the using blocks.
                if (httpResponse.IsSuccessStatusCode)
                {
                    // remover todas as ocorrencias
                    this.reinfService.RemoveOcorrencias(reinf.Ocorrencias.ToArray());

                    reinf.XmlEnvio = element.ToString(SaveOptions.DisableFormatting);
                    reinf.DataEnvio = DateTime.Now;
                    reinf.XmlRetorno = xmlRetorno;
                    // These fields are cleared so no result from an earlier submission stays on
                    // the row until TratarRetorno processes the new response.
                    reinf.DataRetorno = null;
                    reinf.CodigoResposta = null;
                    reinf.DataHoraProcessamento = null;
                    reinf.DescricaoResposta = null;
                    reinf.Mensagem = null;
                    // The row is saved before TratarRetorno, so XmlEnvio and DataEnvio are stored
                    // even when the response cannot be parsed; TratarRetorno then saves the row
                    // again.
                    this.Gravar(reinf);
                    this.TratarRetorno(reinf, xmlRetorno);
                }
                else
                {
                    // remover todas as ocorrencias
                    this.reinfService.RemoveOcorrencias(reinf.Ocorrencias.ToArray());

                    // On an error status, RemoveOcorrencias clears the stored occurrences. A Tipo
                    // 1, code 999 "Falha no envio" entry is then added to the row's list, and the
                    // list is stored.
                    ReinfOcorrencia ocorrencia = new ReinfOcorrencia();
                    ocorrencia.ReinfControleId = reinf.ReinfControleId;
                    ocorrencia.Tipo = 1;
                    ocorrencia.Codigo = "999";
                    ocorrencia.Descricao = "Falha no envio";
                    reinf.Ocorrencias.Add(ocorrencia);
                    this.reinfService.AddOcorrencias(reinf.Ocorrencias.ToArray());
                    reinf.Mensagem = "Falha no envio";
                    this.Gravar(reinf);
                }

            }
            catch (System.Exception ex)
            {
                // Exceptions from the certificate lookup, the request or the success branch end up
                // here. The message becomes Mensagem and, prefixed with "Falha no retorno - " and
                // cut by SubstringMaxLength(0, 999), the occurrence description.
                xmlRetorno = ex.Message;

                // remover todas as ocorrencias
                this.reinfService.RemoveOcorrencias(reinf.Ocorrencias.ToArray());

                ReinfOcorrencia ocorrencia = new ReinfOcorrencia();
                ocorrencia.ReinfControleId = reinf.ReinfControleId;
                ocorrencia.Tipo = 1;
                ocorrencia.Codigo = "999";
                ocorrencia.Descricao = ("Falha no retorno - " + xmlRetorno).SubstringMaxLength(0, 999);
                reinf.Ocorrencias.Add(ocorrencia);
                this.reinfService.AddOcorrencias(reinf.Ocorrencias.ToArray());
                reinf.Mensagem = xmlRetorno;
                this.Gravar(reinf);
            }
        }

        /// <summary>
        /// Returns the whole batch as one element and changes the lote passed in. The
        /// XmlUtils.ToXML output is trimmed and signed with idEvento as reference, using the
        /// certificate's number, password (an empty string when null or empty), type and mode. The
        /// signed string is parsed and appended to lote.LoteEventos.Eventos.
        /// </summary>
        public virtual XElement ObterXmlAssinado(Lote lote, string idEvento, TipoXML items, Certificado certificado)
        {
            try
            {
                string retAssinado = Drararel.Framework.Certificado.Certificado.Assinar(XmlUtils.ToXML(items).Trim(), null, idEvento, certificado.NumeroCertificado, (!string.IsNullOrEmpty(certificado.SenhaCertificado)) ? certificado.SenhaCertificado : ""
                             , certificado.TipoCertificado, certificado.ModoCertificado, true);

                lote.LoteEventos.Eventos.Add(new Evento { Id = idEvento, Elemento = XElement.Parse(retAssinado) });
            }
            catch (System.Exception ex)
            {
                // A signing or parse failure is rethrown as a plain Exception that carries only
                // the original message.
                throw new System.Exception("Não foi possível assinar o XML. Verifique o certificado! " + ex.Message);
            }

            // The batch is serialised after the event is added, and every <elemento> tag is
            // stripped so the signed event sits directly inside its Evento. A failure here is
            // outside the try and is not wrapped.
            return XElement.Parse(XmlUtils.ToXML(lote).Replace("<elemento>", "").Replace("</elemento>", ""));
        }

        /// <summary>
        /// Reads the reception response and updates the row. Status "1" stores ProtocoloEnvio and
        /// empties Mensagem; "99" records one code 99 occurrence. Any other status copies each
        /// returned OcorrenciaEvento: for example, status "2" with three items gives Mensagem "Erro
        /// processamento" and three occurrences. If deserialisation yields null, nothing is saved
        /// here.
        /// </summary>
        public virtual void TratarRetorno(ReinfControle reinfControle, string retornoEnvio, bool erros = false)
        {
            try
            {
                RetornoEnvio retorno = (RetornoEnvio)XmlUtils.ToObject(retornoEnvio, typeof(RetornoEnvio));

                if (retorno != null)
                {
                    reinfControle.XmlRetorno = retornoEnvio;

                    string codigoStatus = retorno.RetornoLoteEventos.Status.CodigoStatus;
                    
                    if (codigoStatus.Equals("1"))
                    {
                        // remover todas as ocorrencias
                        this.reinfService.RemoveOcorrencias(reinfControle.Ocorrencias.ToArray());
                        reinfControle.Mensagem = "";
                        //se o lote foi recebido com sucesso, eu guardo o lote aqui
                        reinfControle.ProtocoloEnvio = retorno.RetornoLoteEventos.DadosRecepcaoLote.ProtocoloEnvio;
                    }
                    else
                    {
                        // remover todas as ocorrencias
                        this.reinfService.RemoveOcorrencias(reinfControle.Ocorrencias.ToArray());

                        if (codigoStatus.Equals("99"))
                        {
                            reinfControle.Mensagem = "Erro Interno EFD-REINF";
                            ReinfOcorrencia ocorrencia = new ReinfOcorrencia();
                            ocorrencia.ReinfControleId = reinfControle.ReinfControleId;
                            ocorrencia.Tipo = 1;
                            ocorrencia.Codigo = "99";
                            ocorrencia.Descricao = "Erro Interno EFD-REINF (CdResposta=99)";
                            reinfControle.Ocorrencias.Add(ocorrencia);
                            this.reinfService.AddOcorrencias(reinfControle.Ocorrencias.ToArray());
                        }
                        else
                        {
                            reinfControle.Mensagem = "Erro processamento";
                            foreach (OcorrenciaLote item in retorno.RetornoLoteEventos.Status.OcorrenciaEvento)
                            {
                                ReinfOcorrencia ocorrencia = new ReinfOcorrencia();
                                ocorrencia.ReinfControleId = reinfControle.ReinfControleId;
                                // Tipo comes back as text and is converted with
                                // ConvertUtils.ToInt32, with 0 passed as the default.
                                ocorrencia.Tipo = ConvertUtils.ToInt32(item.Tipo, 0);
                                ocorrencia.Codigo = item.Codigo;
                                ocorrencia.Descricao = item.Descricao.SubstringMaxLength(0, 999);
                                reinfControle.Ocorrencias.Add(ocorrencia);
                            }
                            this.reinfService.AddOcorrencias(reinfControle.Ocorrencias.ToArray());
                        }
                    }
                    this.Gravar(reinfControle);
                }
            }
            catch (System.Exception ex)
            {
                // Transmitir calls this with erros false, so an unreadable response only re-saves
                // the row. With erros true, a Tipo 0, code 999 entry holding the raw response plus
                // the exception message is added and ProtocoloEnvio is cleared.
                if (erros)
                {
                    // remover todas as ocorrencias
                    this.reinfService.RemoveOcorrencias(reinfControle.Ocorrencias.ToArray());

                    ReinfOcorrencia ocorrencia = new ReinfOcorrencia();
                    ocorrencia.ReinfControleId = reinfControle.ReinfControleId;
                    ocorrencia.Tipo = 0;
                    ocorrencia.Codigo = "999";
                    ocorrencia.Descricao = (retornoEnvio + ex.Message).SubstringMaxLength(0, 999);
                    reinfControle.Ocorrencias.Add(ocorrencia);
                    this.reinfService.AddOcorrencias(reinfControle.Ocorrencias.ToArray());
                    reinfControle.ProtocoloEnvio = null;
                }
                this.Gravar(reinfControle);
            }
        }

        /// <summary>
        /// Saves one row by wrapping it in a one-element array for UpdateReinfControle.
        /// </summary>
        public void Gravar(ReinfControle reinf)
        {
            this.reinfService.UpdateReinfControle(new ReinfControle[] { reinf });
        }
    }
}
