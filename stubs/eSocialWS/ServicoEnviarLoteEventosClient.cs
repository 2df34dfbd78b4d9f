// Stand-in for the generated eSocial WCF client of WsEnviarLoteEventos.svc (namespace eSocialWS):
// EnviarLoteEventosAsync posts the lot and answers Body.EnviarLoteEventosResult, the service's
// eSocial/retornoEnvioLoteEventos element.
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Threading.Tasks;
using System.Xml;

namespace eSocialWS
{
    /// <summary>
    /// Unlike the generated client, which derives from ClientBase, this class has no Open, Close,
    /// Abort or Dispose.
    /// </summary>
    public class ServicoEnviarLoteEventosClient
    {
        private const string Servico = "http://www.esocial.gov.br/servicos/empregador/lote/eventos/envio/v1_1_0";
        private readonly ClienteSoap soap;

        public ServicoEnviarLoteEventosClient(Binding binding, EndpointAddress remoteAddress)
        {
            soap = new ClienteSoap(binding, remoteAddress);
        }

        public ClientCredentials ClientCredentials => soap.ClientCredentials;

        public async Task<EnviarLoteEventosResponse> EnviarLoteEventosAsync(XmlElement loteEventos)
        {
            var resultado = await soap.ChamarAsync(Servico, "ServicoEnviarLoteEventos", "EnviarLoteEventos", "loteEventos", loteEventos).ConfigureAwait(false);
            return new EnviarLoteEventosResponse(new EnviarLoteEventosResponseBody(resultado));
        }
    }

    public class EnviarLoteEventosResponse
    {
        public EnviarLoteEventosResponseBody Body;

        public EnviarLoteEventosResponse(EnviarLoteEventosResponseBody body)
        {
            Body = body;
        }
    }

    public class EnviarLoteEventosResponseBody
    {
        public XmlElement EnviarLoteEventosResult;

        public EnviarLoteEventosResponseBody(XmlElement enviarLoteEventosResult)
        {
            EnviarLoteEventosResult = enviarLoteEventosResult;
        }
    }
}
