// Stand-in for the EFD-Reinf REST service: POST /recepcao/lotes receives a lot
// (Reinf/envioLoteEventos/eventos/evento), GET /consulta/lotes/{protocolo} answers its processing.
// Reply shapes are those GenericTransmissaoReinf and ConsultaEnvioLoteReinf read (RetornoEnvio):
// reception cdResposta 1 = received (with protocoloEnvio), 7 = lot rejected (with ocorrencias);
// consult cdResposta 2 = processed, 3 = processed with rejected events (regOcorrs per event).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace VisualContab.Stubs.WebServices
{
    public class Reinf
    {
        private static readonly XNamespace Ns = "http://www.reinf.esocial.gov.br/schemas/retornoLoteEventosAssincrono/v1_00_00";
        /// <summary>
        /// A fixed text, sent as versaoAplicativoRecepcao, where the service reports the version of
        /// its own application.
        /// </summary>
        private const string Versao = "1.0.0-stand-in";
        // Stand-in's own occurrence codes, by the check that failed.
        private static readonly Dictionary<string, string> Codigos = new Dictionary<string, string>
        { ["lote"] = "MS0030", ["assinatura"] = "MS0031", ["id"] = "MS0032", ["duplicado"] = "MS0033" };

        private readonly Lotes lotes = new Lotes();

        public (bool aceito, string xml) Receber(string corpo)
        {
            var erros = new List<Ocorrencia>();
            XElement envio = null;
            List<EventoRecebido> eventos = null;
            try
            {
                var raiz = XElement.Parse(corpo, LoadOptions.PreserveWhitespace);
                // Only the root name, the tpInsc and nrInsc of ideContribuinte and the evento list
                // are checked; the lot is not validated against the EFD-Reinf schemas as the
                // service does, so a lot that breaks the schema can still be received here.
                envio = raiz.Name.LocalName == "Reinf" ? Lotes.Filho(raiz, "envioLoteEventos") : null;
                if (envio == null)
                    erros.Add(new Ocorrencia("lote", "O lote não tem o grupo Reinf/envioLoteEventos.", raiz.Name.LocalName));
                else
                {
                    var contribuinte = Lotes.Filho(envio, "ideContribuinte");
                    if (Lotes.Filho(contribuinte, "tpInsc") == null || Lotes.Filho(contribuinte, "nrInsc") == null)
                        erros.Add(new Ocorrencia("lote", "O grupo ideContribuinte (tpInsc, nrInsc) não foi informado.", "envioLoteEventos/ideContribuinte"));
                    eventos = Lotes.LerEventos(Lotes.Filho(envio, "eventos"), erros);
                }
            }
            catch (XmlException ex)
            {
                erros.Add(new Ocorrencia("lote", "Não foi possível ler o XML do lote: " + ex.Message, $"linha {ex.LineNumber}, coluna {ex.LinePosition}"));
            }

            if (erros.Count > 0)
                return (false, Resposta(envio, Status("7", "Lote rejeitado: erro de leitura ou preenchimento.", erros)).ToString());

            var agora = DateTime.Now;
            var lote = lotes.Guardar($"1.2.{agora:yyyyMM}.{lotes.Proximo():D19}", envio, eventos);
            return (true, Resposta(envio, Status("1", "Lote recebido com sucesso.", null), DadosRecepcao(lote)).ToString());
        }

        /// <summary>Null for a protocol never given (the route answers 404).</summary>
        public string Consultar(string protocolo)
        {
            if (!lotes.PorProtocolo.TryGetValue(protocolo, out var lote)) return null;
            // The lot is processed during this call, so a consult never finds it still waiting,
            // unlike the service, which processes lots asynchronously and can answer that a lot is
            // not yet processed.
            lotes.Processar(lote, "id", n => $"{n:D5}-{DateTime.Now:MM}-{DateTime.Now:yyyy}-{DateTime.Now:ddHH}-{n:D5}");

            var rejeitados = lote.Eventos.Count(e => e.Recibo == null);
            var status = rejeitados == 0
                ? Status("2", "Lote processado com sucesso.", null)
                : Status("3", $"Lote processado: {rejeitados} de {lote.Eventos.Count} evento(s) rejeitado(s).",
                    new List<Ocorrencia> { new Ocorrencia("lote", $"{rejeitados} evento(s) do lote com erro; veja as ocorrências de cada evento.", "retornoEventos") });
            return Resposta(lote.Envio, status, DadosRecepcao(lote),
                new XElement(Ns + "retornoEventos", lote.Eventos.Select(e => RetornoEvento(lote, e)))).ToString();
        }

        private static XElement Resposta(XElement envio, params XElement[] conteudo)
        {
            var contribuinte = Lotes.Filho(envio, "ideContribuinte");
            return new XElement(Ns + "Reinf",
                new XElement(Ns + "retornoLoteEventosAssincrono",
                    contribuinte == null ? null : new XElement(Ns + "ideContribuinte",
                        new XElement(Ns + "tpInsc", Lotes.Valor(contribuinte, "tpInsc")),
                        new XElement(Ns + "nrInsc", Lotes.Valor(contribuinte, "nrInsc"))),
                    conteudo));
        }

        private static XElement Status(string codigo, string descricao, List<Ocorrencia> ocorrencias) =>
            new XElement(Ns + "status",
                new XElement(Ns + "cdResposta", codigo),
                new XElement(Ns + "descResposta", descricao),
                ocorrencias == null ? null : new XElement(Ns + "ocorrencias", ocorrencias.Select(o =>
                    new XElement(Ns + "ocorrencia",
                        new XElement(Ns + "codigo", Codigos[o.Chave]),
                        new XElement(Ns + "descricao", o.Descricao),
                        new XElement(Ns + "tipo", "1"),
                        new XElement(Ns + "localizacao", o.Localizacao)))));

        private static XElement DadosRecepcao(LoteRecebido lote) =>
            new XElement(Ns + "dadosRecepcaoLote",
                new XElement(Ns + "dhRecepcao", Lotes.Data(lote.Recepcao)),
                new XElement(Ns + "versaoAplicativoRecepcao", Versao),
                new XElement(Ns + "protocoloEnvio", lote.Protocolo));

        /// <summary>
        /// The return event follows the sent one: R-2099 gets evtTotalContrib, R-4099 evtRetCons,
        /// the R-40xx evtRet*, everything else evtTotal (schemas .../{nome}/v2_01_02).
        /// </summary>
        private static XElement RetornoEvento(LoteRecebido lote, EventoRecebido ev)
        {
            var nome = ev.Tipo == "evtFechaEvPer" ? "evtTotalContrib"
                : ev.Tipo == "evtFech" ? "evtRetCons"
                : ev.Tipo != null && ev.Tipo.StartsWith("evtRet") ? "evtRet" : "evtTotal";
            XNamespace ns = $"http://www.reinf.esocial.gov.br/schemas/{nome}/v2_01_02";
            var ok = ev.Recibo != null;
            return new XElement(Ns + "evento", new XAttribute("Id", ev.Id),
                new XElement(Ns + "retornoEvento",
                    new XElement(ns + "Reinf",
                        new XElement(ns + nome, new XAttribute("id", "ID" + lote.Protocolo.Replace(".", "") + lote.Eventos.IndexOf(ev).ToString("D2")),
                            new XElement(ns + "ideRecRetorno",
                                new XElement(ns + "ideStatus",
                                    new XElement(ns + "cdRetorno", ok ? "0" : "1"),
                                    new XElement(ns + "descRetorno", ok ? "SUCESSO" : "ERRO"),
                                    ev.Erros.Select(o => new XElement(ns + "regOcorrs",
                                        new XElement(ns + "tpOcorr", "1"),
                                        new XElement(ns + "localErroAviso", o.Localizacao),
                                        new XElement(ns + "codResp", Codigos[o.Chave]),
                                        new XElement(ns + "dscResp", o.Descricao))))),
                            new XElement(ns + "infoRecEv",
                                ok ? new XElement(ns + "nrRecArqBase", ev.Recibo) : null,
                                new XElement(ns + "dhRecepcao", Lotes.Data(lote.Recepcao)),
                                new XElement(ns + "dhProcess", Lotes.Data(ev.Processamento)),
                                new XElement(ns + "idEv", ev.Id),
                                ok ? new XElement(ns + "hash", ev.Hash) : null)))));
        }
    }
}
