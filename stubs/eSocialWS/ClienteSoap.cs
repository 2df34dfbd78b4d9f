// Stand-in for the generated eSocial WCF clients: the SOAP 1.1 call both of them make. Wraps the
// XML in <operacao xmlns=servico><parametro>...</parametro></operacao>, posts it with HttpClient to
// the endpoint address (with the client certificate from ClientCredentials on https) and returns
// the element inside <operacaoResult>. A SOAP fault throws FaultException, any other failure
// CommunicationException, as the WCF client does.
using System;
using System.Net.Http;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Text;
using System.Threading.Tasks;
using System.Xml;

namespace eSocialWS
{
    internal sealed class ClienteSoap
    {
        private const string SoapEnvelope = "http://schemas.xmlsoap.org/soap/envelope/";
        private readonly Binding binding;
        private readonly EndpointAddress endereco;

        public ClienteSoap(Binding binding, EndpointAddress remoteAddress)
        {
            this.binding = binding;
            endereco = remoteAddress;
        }

        public ClientCredentials ClientCredentials { get; } = new ClientCredentials();

        public async Task<XmlElement> ChamarAsync(string servico, string contrato, string operacao, string parametro, XmlElement conteudo)
        {
            var envelope = $"<s:Envelope xmlns:s=\"{SoapEnvelope}\"><s:Body><{operacao} xmlns=\"{servico}\">" +
                           $"<{parametro}>{conteudo?.OuterXml}</{parametro}></{operacao}></s:Body></s:Envelope>";
            using (var handler = new HttpClientHandler())
            {
                var certificado = ClientCredentials.ClientCertificate.Certificate;
                if (certificado != null && endereco.Uri.Scheme == Uri.UriSchemeHttps)
                {
                    handler.ClientCertificateOptions = ClientCertificateOption.Manual;
                    handler.ClientCertificates.Add(certificado);
                }
                // Only SendTimeout is read from the binding (one minute when there is none); its
                // message version, encoding and security are ignored and the envelope is always
                // SOAP 1.1, while a WCF client builds its channel from the binding.
                using (var cliente = new HttpClient(handler) { Timeout = binding?.SendTimeout ?? TimeSpan.FromMinutes(1) })
                using (var requisicao = new HttpRequestMessage(HttpMethod.Post, endereco.Uri))
                {
                    requisicao.Content = new StringContent(envelope, Encoding.UTF8, "text/xml");
                    requisicao.Headers.TryAddWithoutValidation("SOAPAction", $"\"{servico}/{contrato}/{operacao}\"");
                    HttpResponseMessage resposta;
                    try
                    {
                        resposta = await cliente.SendAsync(requisicao).ConfigureAwait(false);
                    }
                    catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException)
                    {
                        // A timeout arrives as TaskCanceledException and becomes
                        // CommunicationException here, whereas a WCF client throws
                        // TimeoutException.
                        throw new CommunicationException($"Falha ao chamar {endereco.Uri}: {ex.Message}", ex);
                    }
                    var texto = await resposta.Content.ReadAsStringAsync().ConfigureAwait(false);
                    return LerResultado(texto, (int)resposta.StatusCode, resposta.ReasonPhrase, operacao);
                }
            }
        }

        private XmlElement LerResultado(string texto, int status, string motivo, string operacao)
        {
            var doc = new XmlDocument();
            try { doc.LoadXml(texto); }
            catch (XmlException) { throw new CommunicationException($"Resposta de {endereco.Uri} não é SOAP ({status} {motivo})."); }

            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("s", SoapEnvelope);
            var falha = doc.SelectSingleNode("/s:Envelope/s:Body/s:Fault", ns);
            // Only faultstring becomes the reason; the fault code and detail are dropped, while
            // WCF also fills the exception's Code.
            if (falha != null)
                throw new FaultException(falha.SelectSingleNode("faultstring")?.InnerText ?? falha.InnerText);
            var resultado = doc.SelectSingleNode($"/s:Envelope/s:Body/*[local-name()='{operacao}Response']/*[local-name()='{operacao}Result']", ns);
            if (status >= 300 || resultado == null)
                throw new CommunicationException($"Resposta inesperada de {endereco.Uri} ({status} {motivo}).");

            // The result holds the service's XML document (its eSocial element): returned on its own.
            foreach (XmlNode filho in resultado.ChildNodes)
                if (filho is XmlElement elemento)
                {
                    var retorno = new XmlDocument();
                    retorno.AppendChild(retorno.ImportNode(elemento, true));
                    return retorno.DocumentElement;
                }
            return (XmlElement)resultado;
        }
    }
}
