// Stand-in for the government web services (EFD-Reinf and eSocial): what both keep of a received
// lot, and the checks they run on its events. Lots and receipts live in memory only.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace VisualContab.Stubs.WebServices
{
    /// <summary>One problem found in a lot or an event: which check failed, its text, and where.</summary>
    public record Ocorrencia(string Chave, string Descricao, string Localizacao);

    public class EventoRecebido
    {
        public string Id;
        public XElement Xml;           // the signed event, as it came inside <evento>
        public string Tipo;            // local name of the event element, e.g. evtInfoContri
        public List<Ocorrencia> Erros; // set when the lot is processed
        public string Recibo, Hash;
        public DateTime Processamento;
    }

    public class LoteRecebido
    {
        public string Protocolo;
        public DateTime Recepcao;
        public XElement Envio;         // envioLoteEventos as received (for the ide* groups)
        public List<EventoRecebido> Eventos;
        public bool Processado;
    }

    public class Lotes
    {
        public const int MaximoEventos = 50;
        private static readonly XNamespace Dsig = "http://www.w3.org/2000/09/xmldsig#";
        public readonly ConcurrentDictionary<string, LoteRecebido> PorProtocolo = new ConcurrentDictionary<string, LoteRecebido>();
        private readonly ConcurrentDictionary<string, string> recibos = new ConcurrentDictionary<string, string>();
        private long sequencia;

        public long Proximo() => Interlocked.Increment(ref sequencia);

        public static XElement Filho(XElement e, string nome) => e?.Elements().FirstOrDefault(x => x.Name.LocalName == nome);
        public static string Valor(XElement e, string nome) => e?.Descendants().FirstOrDefault(x => x.Name.LocalName == nome)?.Value;
        public static string Data(DateTime d) => d.ToString("yyyy-MM-dd'T'HH:mm:ss.fffzzz");

        /// <summary>Reads eventos/evento: 1 to 50, each with a unique Id and one signed element.</summary>
        public static List<EventoRecebido> LerEventos(XElement eventos, List<Ocorrencia> erros)
        {
            var lista = new List<EventoRecebido>();
            var itens = eventos?.Elements().Where(x => x.Name.LocalName == "evento").ToList() ?? new List<XElement>();
            if (itens.Count == 0) erros.Add(new Ocorrencia("lote", "O lote não contém eventos (grupo eventos/evento).", "eventos"));
            if (itens.Count > MaximoEventos) erros.Add(new Ocorrencia("lote", $"O lote contém {itens.Count} eventos; o máximo é {MaximoEventos}.", "eventos"));
            foreach (var (item, i) in itens.Select((x, i) => (x, i + 1)))
            {
                var id = (string)item.Attribute("Id");
                var elementos = item.Elements().ToList();
                if (string.IsNullOrWhiteSpace(id))
                    erros.Add(new Ocorrencia("lote", $"O evento {i} do lote não tem o atributo Id.", $"eventos/evento[{i}]"));
                else if (lista.Any(e => e.Id == id))
                    erros.Add(new Ocorrencia("lote", $"O Id {id} aparece mais de uma vez no lote.", $"eventos/evento[{i}]"));
                if (elementos.Count != 1)
                    erros.Add(new Ocorrencia("lote", $"O evento {i} do lote deve conter exatamente um elemento (o evento assinado); contém {elementos.Count}.", $"eventos/evento[{i}]"));
                else
                    lista.Add(new EventoRecebido { Id = id, Xml = elementos[0], Tipo = elementos[0].Elements().FirstOrDefault(x => x.Name != Dsig + "Signature")?.Name.LocalName });
            }
            return lista;
        }

        public LoteRecebido Guardar(string protocolo, XElement envio, List<EventoRecebido> eventos)
        {
            var lote = new LoteRecebido { Protocolo = protocolo, Recepcao = DateTime.Now, Envio = envio, Eventos = eventos };
            PorProtocolo[protocolo] = lote;
            return lote;
        }

        /// <summary>
        /// Processes the lot once (at its first consult): each event must carry an XML signature that
        /// verifies, an event element whose id attribute (atributoId) equals the lot's Id, and must not
        /// have been given a receipt before. An event that passes gets a receipt from novoRecibo and a hash.
        /// </summary>
        public void Processar(LoteRecebido lote, string atributoId, Func<long, string> novoRecibo)
        {
            lock (lote)
            {
                if (lote.Processado) return;
                foreach (var ev in lote.Eventos)
                {
                    ev.Processamento = DateTime.Now;
                    ev.Erros = new List<Ocorrencia>();
                    var corpo = ev.Xml.Elements().FirstOrDefault(x => x.Name != Dsig + "Signature");
                    if (ev.Xml.Element(Dsig + "Signature") == null)
                        ev.Erros.Add(new Ocorrencia("assinatura", "O evento não está assinado (falta o elemento Signature).", ev.Xml.Name.LocalName));
                    else if (!AssinaturaConfere(ev.Xml))
                        ev.Erros.Add(new Ocorrencia("assinatura", "A assinatura do evento não confere com o conteúdo ou com o certificado que ela traz.", "Signature"));
                    var idEvento = (string)corpo?.Attribute(atributoId);
                    if (idEvento != ev.Id)
                        ev.Erros.Add(new Ocorrencia("id", $"O atributo {atributoId} do evento ({idEvento ?? "ausente"}) difere do Id informado no lote ({ev.Id}).", corpo?.Name.LocalName ?? ev.Xml.Name.LocalName));
                    if (recibos.TryGetValue(ev.Id, out var anterior))
                        ev.Erros.Add(new Ocorrencia("duplicado", $"Evento duplicado: o Id {ev.Id} já foi recebido com o recibo {anterior}.", corpo?.Name.LocalName));
                    if (ev.Erros.Count > 0) continue;
                    ev.Recibo = novoRecibo(Proximo());
                    ev.Hash = Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(ev.Xml.ToString(SaveOptions.DisableFormatting))));
                    recibos[ev.Id] = ev.Recibo;
                }
                lote.Processado = true;
            }
        }

        /// <summary>
        /// Checks the signature (references, digests and value) with the certificate in its KeyInfo.
        /// The event is read as its own document, whitespace kept (lots are parsed preserving it).
        /// </summary>
        public static bool AssinaturaConfere(XElement evento)
        {
            try
            {
                var doc = new XmlDocument { PreserveWhitespace = true };
                doc.LoadXml(evento.ToString(SaveOptions.DisableFormatting));
                var assinatura = new SignedXml(doc);
                assinatura.LoadXml((XmlElement)doc.DocumentElement.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0]);
                var certificado = assinatura.KeyInfo.OfType<KeyInfoX509Data>().SelectMany(d => d.Certificates.Cast<X509Certificate2>()).FirstOrDefault();
                return certificado != null && assinatura.CheckSignature(certificado, true);
            }
            catch (CryptographicException) { return false; }
        }
    }
}
