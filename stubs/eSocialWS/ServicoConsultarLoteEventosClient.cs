// Stand-in for the generated eSocial WCF client of WsConsultarLoteEventos.svc (namespace eSocialWSConsulta):
// ConsultarLoteEventosAsync posts the query and answers Body.ConsultarLoteEventosResult, the
// service's eSocial/retornoProcessamentoLoteEventos element.
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Threading.Tasks;
using System.Xml;
using eSocialWS;

namespace eSocialWSConsulta
{
    /// <summary>
    /// A plain class, not derived from ClientBase as a generated client is, so it has no Open,
    /// Close, Abort or Endpoint.
    /// </summary>
    public class ServicoConsultarLoteEventosClient
    {
        private const string Servico = "http://www.esocial.gov.br/servicos/empregador/lote/eventos/envio/consulta/retornoProcessamento/v1_1_0";
        private readonly ClienteSoap soap;

        public ServicoConsultarLoteEventosClient(Binding binding, EndpointAddress remoteAddress)
        {
            soap = new ClienteSoap(binding, remoteAddress);
        }

        public ClientCredentials ClientCredentials => soap.ClientCredentials;

        public async Task<ConsultarLoteEventosResponse> ConsultarLoteEventosAsync(XmlElement consulta)
        {
            var resultado = await soap.ChamarAsync(Servico, "ServicoConsultarLoteEventos", "ConsultarLoteEventos", "consulta", consulta).ConfigureAwait(false);
            return new ConsultarLoteEventosResponse(new ConsultarLoteEventosResponseBody(resultado));
        }
    }

    public class ConsultarLoteEventosResponse
    {
        public ConsultarLoteEventosResponseBody Body;

        public ConsultarLoteEventosResponse(ConsultarLoteEventosResponseBody body)
        {
            Body = body;
        }
    }

    public class ConsultarLoteEventosResponseBody
    {
        public XmlElement ConsultarLoteEventosResult;

        public ConsultarLoteEventosResponseBody(XmlElement consultarLoteEventosResult)
        {
            ConsultarLoteEventosResult = consultarLoteEventosResult;
        }
    }
}
