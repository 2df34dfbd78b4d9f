// Stand-in for the eSocial SOAP 1.1 services WsEnviarLoteEventos.svc and WsConsultarLoteEventos.svc.
// Enviar receives eSocial/envioLoteEventos (grupo, ideEmpregador, ideTransmissor, eventos/evento) and
// answers retornoEnvioLoteEventos: cdResposta 201 with a protocoloEnvio, or 401/402 with ocorrencias.
// Consultar answers retornoProcessamentoLoteEventos with one retornoEvento per event (nrRecibo on
// success, ocorrencias otherwise), the shapes RetornoEnvio and ConsultaRetorno in the domain read.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace VisualContab.Stubs.WebServices
{
    public class ESocial
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace NsServicoEnvio = "http://www.esocial.gov.br/servicos/empregador/lote/eventos/envio/v1_1_0";
        private static readonly XNamespace NsServicoConsulta = "http://www.esocial.gov.br/servicos/empregador/lote/eventos/envio/consulta/retornoProcessamento/v1_1_0";
        private static readonly XNamespace NsRetornoEnvio = "http://www.esocial.gov.br/schema/lote/eventos/envio/retornoEnvio/v1_1_0";
        private static readonly XNamespace NsRetornoProcessamento = "http://www.esocial.gov.br/schema/lote/eventos/envio/retornoProcessamento/v1_3_0";
        private static readonly XNamespace NsRetornoEvento = "http://www.esocial.gov.br/schema/evt/retornoEvento/v1_2_1";
        private const string Versao = "1.0.0-stand-in";
        // Stand-in's own occurrence codes, by the check that failed.
        private static readonly Dictionary<string, int> Codigos = new Dictionary<string, int>
        { ["lote"] = 140, ["assinatura"] = 141, ["id"] = 142, ["duplicado"] = 143, ["protocolo"] = 144 };

        /// <summary>
        /// Received batches live only in this instance's memory, so a protocol from another
        /// instance or from before a restart gets the 501 not-found answer.
        /// </summary>
        private readonly Lotes lotes = new Lotes();

        /// <summary>(true, fault envelope) when the SOAP request itself cannot be read.</summary>
        public (bool falha, string envelope) Enviar(string requisicao)
        {
            // The request is parsed from the string as given; the client certificate that the
            // eSocial services demand of the connection plays no part here.
            if (!LerConteudo(requisicao, out var conteudo, out var falha)) return (true, falha);

            var erros = new List<Ocorrencia>();
            var envio = conteudo?.Name.LocalName == "eSocial" ? Lotes.Filho(conteudo, "envioLoteEventos") : null;
            if (envio == null)
                return (false, Envelope(NsServicoEnvio, "EnviarLoteEventos", RetornoEnvio(null, 402, "Lote Incorreto - Schema Inválido.",
                    new List<Ocorrencia> { new Ocorrencia("lote", "O conteúdo de loteEventos não é eSocial/envioLoteEventos.", conteudo?.Name.LocalName ?? "loteEventos") }, null)));

            foreach (var grupo in new[] { "ideEmpregador", "ideTransmissor" })
                if (Lotes.Filho(Lotes.Filho(envio, grupo), "nrInsc") == null)
                    erros.Add(new Ocorrencia("lote", $"O grupo {grupo} (tpInsc, nrInsc) não foi informado.", "envioLoteEventos/" + grupo));
            var eventos = Lotes.LerEventos(Lotes.Filho(envio, "eventos"), erros);
            if (erros.Count > 0)
                return (false, Envelope(NsServicoEnvio, "EnviarLoteEventos", RetornoEnvio(envio, 401, "Lote Incorreto - Erro preenchimento.", erros, null)));

            var tpAmb = Lotes.Valor(envio, "tpAmb") ?? "2";
            var lote = lotes.Guardar($"1.{tpAmb}.{DateTime.Now:yyyyMM}.{lotes.Proximo():D19}", envio, eventos);
            return (false, Envelope(NsServicoEnvio, "EnviarLoteEventos", RetornoEnvio(envio, 201, "Lote Recebido com Sucesso.", null, DadosRecepcao(NsRetornoEnvio, lote))));
        }

        public (bool falha, string envelope) Consultar(string requisicao)
        {
            if (!LerConteudo(requisicao, out var conteudo, out var falha)) return (true, falha);
            XNamespace ns = NsRetornoProcessamento;
            var protocolo = Lotes.Valor(conteudo, "protocoloEnvio");
            XElement retorno;
            if (protocolo == null || !lotes.PorProtocolo.TryGetValue(protocolo, out var lote))
            {
                retorno = new XElement(ns + "retornoProcessamentoLoteEventos", Status(ns, 501, "Solicitação de consulta incorreta - Erro preenchimento.",
                    new List<Ocorrencia> { new Ocorrencia("protocolo", $"Protocolo de envio {protocolo ?? "(ausente)"} não encontrado.", "consultaLoteEventos/protocoloEnvio") }));
            }
            else
            {
                var tpAmb = Lotes.Valor(lote.Envio, "tpAmb") ?? "2";
                // The batch is processed during this consult, and this branch always reports
                // cdResposta 201. The eSocial services instead process batches in the background
                // and can answer that a batch is still waiting.
                lotes.Processar(lote, "Id", n => $"1.{tpAmb}.{n:D19}");
                retorno = new XElement(ns + "retornoProcessamentoLoteEventos",
                    Identificacao(ns, lote.Envio, "ideEmpregador"), Identificacao(ns, lote.Envio, "ideTransmissor"),
                    Status(ns, 201, "Lote processado com sucesso.", null),
                    DadosRecepcao(ns, lote),
                    new XElement(ns + "dadosProcessamentoLote", new XElement(ns + "versaoAplicativoProcessamentoLote", Versao)),
                    new XElement(ns + "retornoEventos", lote.Eventos.Select(e => RetornoEvento(lote, e, tpAmb))));
            }
            return (false, Envelope(NsServicoConsulta, "ConsultarLoteEventos", new XElement(ns + "eSocial", retorno)));
        }

        /// <summary>Body/operation/parameter/content: the eSocial element the client wrapped.</summary>
        private static bool LerConteudo(string requisicao, out XElement conteudo, out string falha)
        {
            conteudo = null; falha = null;
            try
            {
                var corpo = XElement.Parse(requisicao, LoadOptions.PreserveWhitespace).Element(Soap + "Body") ?? throw new XmlException("Envelope SOAP 1.1 sem Body.");
                var parametro = corpo.Elements().FirstOrDefault()?.Elements().FirstOrDefault() ?? throw new XmlException("Body sem operação e parâmetro.");
                conteudo = parametro.Elements().FirstOrDefault();
                return true;
            }
            catch (XmlException ex)
            {
                falha = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap),
                    new XElement(Soap + "Body", new XElement(Soap + "Fault",
                        new XElement("faultcode", "s:Client"),
                        new XElement("faultstring", "Requisição SOAP inválida: " + ex.Message)))).ToString(SaveOptions.DisableFormatting);
                return false;
            }
        }

        private static string Envelope(XNamespace servico, string operacao, XElement resultado) =>
            new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap),
                new XElement(Soap + "Body",
                    new XElement(servico + (operacao + "Response"),
                        new XElement(servico + (operacao + "Result"), resultado)))).ToString(SaveOptions.DisableFormatting);

        private static XElement RetornoEnvio(XElement envio, int codigo, string descricao, List<Ocorrencia> ocorrencias, XElement dadosRecepcao)
        {
            XNamespace ns = NsRetornoEnvio;
            return new XElement(ns + "eSocial", new XElement(ns + "retornoEnvioLoteEventos",
                Identificacao(ns, envio, "ideEmpregador"), Identificacao(ns, envio, "ideTransmissor"),
                Status(ns, codigo, descricao, ocorrencias), dadosRecepcao));
        }

        private static XElement Identificacao(XNamespace ns, XElement envio, string grupo)
        {
            var origem = Lotes.Filho(envio, grupo);
            return origem == null ? null : new XElement(ns + grupo,
                new XElement(ns + "tpInsc", Lotes.Valor(origem, "tpInsc")),
                new XElement(ns + "nrInsc", Lotes.Valor(origem, "nrInsc")));
        }

        private static XElement Status(XNamespace ns, int codigo, string descricao, List<Ocorrencia> ocorrencias) =>
            new XElement(ns + "status",
                new XElement(ns + "cdResposta", codigo),
                new XElement(ns + "descResposta", descricao),
                Ocorrencias(ns, ocorrencias));

        /// <summary>
        /// Every occurrence is written with tipo 1. The eSocial returns can also carry other tipos,
        /// such as warnings, which this code never produces.
        /// </summary>
        private static XElement Ocorrencias(XNamespace ns, List<Ocorrencia> ocorrencias) =>
            ocorrencias == null || ocorrencias.Count == 0 ? null : new XElement(ns + "ocorrencias", ocorrencias.Select(o =>
                new XElement(ns + "ocorrencia",
                    new XElement(ns + "codigo", Codigos[o.Chave]),
                    new XElement(ns + "descricao", o.Descricao),
                    new XElement(ns + "tipo", 1),
                    new XElement(ns + "localizacao", o.Localizacao))));

        private static XElement DadosRecepcao(XNamespace ns, LoteRecebido lote) =>
            new XElement(ns + "dadosRecepcaoLote",
                new XElement(ns + "dhRecepcao", Lotes.Data(lote.Recepcao)),
                new XElement(ns + "versaoAplicativoRecepcao", Versao),
                new XElement(ns + "protocoloEnvio", lote.Protocolo));

        /// <summary>
        /// evento/retornoEvento/eSocial(retornoEvento v1_2_1)/retornoEvento: the consult code strips
        /// that inner eSocial start tag as text, so it is written exactly as xmlns="...v1_2_1".
        /// </summary>
        private static XElement RetornoEvento(LoteRecebido lote, EventoRecebido ev, string tpAmb)
        {
            XNamespace ns = NsRetornoEvento;
            var ok = ev.Recibo != null;
            return new XElement(NsRetornoProcessamento + "evento", new XAttribute("Id", ev.Id),
                new XElement(NsRetornoProcessamento + "retornoEvento",
                    new XElement(ns + "eSocial",
                        new XElement(ns + "retornoEvento", new XAttribute("Id", ev.Id),
                            Identificacao(ns, lote.Envio, "ideEmpregador"),
                            new XElement(ns + "recepcao",
                                new XElement(ns + "dhRecepcao", Lotes.Data(lote.Recepcao)),
                                new XElement(ns + "versaoAplicativoRecepcao", Versao),
                                new XElement(ns + "protocoloEnvio", lote.Protocolo)),
                            new XElement(ns + "processamento",
                                new XElement(ns + "cdResposta", ok ? 201 : 401),
                                new XElement(ns + "descResposta", ok ? "Sucesso." : "Evento rejeitado: erro de preenchimento."),
                                new XElement(ns + "versaoAppProcessamento", Versao),
                                new XElement(ns + "dhProcessamento", Lotes.Data(ev.Processamento)),
                                Ocorrencias(ns, ev.Erros)),
                            ok ? new XElement(ns + "recibo", new XElement(ns + "nrRecibo", ev.Recibo), new XElement(ns + "hash", ev.Hash)) : null))));
        }
    }
}
