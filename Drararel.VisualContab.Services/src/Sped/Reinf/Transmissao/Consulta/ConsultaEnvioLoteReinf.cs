/*
 * Queries the Reinf REST service for the status of a batch already sent, identified by the
 * control's ProtocoloEnvio, and authenticates with the company's client certificate over TLS 1.2.
 * Consultar performs the GET and saves the request URL, the raw response and the time, then hands
 * the body to TratarRetorno. TratarRetorno deserializes the XML and sets the receipt fields, error
 * occurrences or processing state from the status code. Every path ends in Gravar, which persists
 * the control through IReinfService. Occurrences are handled by deleting the stored ones and then
 * inserting the control's whole in-memory list again.
 */
using Drararel.Framework.Core.Convert;
using Drararel.Framework.Core.Utils;
using Drararel.Framework.Core.XML;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DomainModel.Reinf.ConsultaRetorno;
using Drararel.VisualContab.DomainModel.Reinf.Controle;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos;
using Drararel.VisualContab.Services.Sped.Reinf.Interfaces;
using System;
using System.Linq;
using System.Net.Http;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;

namespace Drararel.VisualContab.Services.Sped.Reinf.Transmissao.Consulta
{

  public class ConsultaEnvioLoteReinf
  {

    /// <summary>
    /// Chosen when ReinfControle.TipoAmbiente is 1; any other value selects the production constant
    /// below. The batch protocol is appended directly after the trailing slash.
    /// </summary>
    const string URL_HOMOLOGACAO_WEBSERVICE_CONSULTA_REST = "https://pre-reinf.receita.economia.gov.br/consulta/lotes/";
    const string URL_PRODUCAO_WEBSERVICE_CONSULTA_REST = "https://reinf.receita.economia.gov.br/consulta/lotes/";

    private readonly IGeralService geralService;
    private readonly IReinfService reinfService;
    public ConsultaEnvioLoteReinf(IReinfService reinfService, IGeralService geralService)
    {
      this.reinfService = reinfService;
      this.geralService = geralService;
    }

    public void Consultar(ReinfControle reinf)
    {
      string retornoConsulta = "";

      // Only the general service is supplied to the helper, and this happens before
      // ObterCertificado looks up the company's certificate through it.
      TransmissaoHelper.Init(geralService, null, null, null, null);

      HttpResponseMessage response;
      Certificado certificado = TransmissaoHelper.ObterCertificado(reinf.Empresa);
      try
      {
        X509Certificate2 certificate = Drararel.Framework.Certificado.Certificado.GetCertificate(certificado.NumeroCertificado, true);

        // The request URL is the base for the environment plus the protocol number, passed through
        // EnderecoWebService.Obter. The same string is later stored as XmlConsultaEnvio.
        var urlRequest = EnderecoWebService.Obter((reinf.TipoAmbiente == 1 ? URL_HOMOLOGACAO_WEBSERVICE_CONSULTA_REST : URL_PRODUCAO_WEBSERVICE_CONSULTA_REST) + reinf.ProtocoloEnvio);

        // The response is declared outside these using blocks so its status can be checked after
        // they close. The body must be read inside them, while the client and handler are still
        // alive.
        using (HttpClientHandler Handler = new HttpClientHandler())
        {
          Handler.SslProtocols = SslProtocols.Tls12;
          Handler.ClientCertificates.Add(certificate);

          using (HttpClient client = new HttpClient(Handler))
          {
            // The async calls are waited on with .Result, so this method blocks until the service
            // answers.
            response = client.GetAsync(urlRequest).Result;

            if (response.IsSuccessStatusCode)
            {
              retornoConsulta = response.Content.ReadAsStringAsync().Result.ToString();
            }
          }
        }

        // On success the raw body and the current time are saved through Gravar before parsing, so
        // they are stored whatever TratarRetorno then finds. A processing status later clears
        // DataRetorno again.
        if (response.IsSuccessStatusCode)
        {
          //Remover as ocorrencias
          reinfService.RemoveOcorrencias(reinf.Ocorrencias.ToArray());

          reinf.DataRetorno = DateTime.Now;
          reinf.XmlConsultaEnvio = urlRequest;
          reinf.XmlConsultaRetorno = retornoConsulta.ToString();
          reinf.Mensagem = "";

          Gravar(reinf);
          TratarRetorno(reinf, retornoConsulta);
        }
        else
        {
          //Remover as ocorrencias
          reinfService.RemoveOcorrencias(reinf.Ocorrencias.ToArray());

          // A failed HTTP status becomes a single occurrence whose code is the enum name. For
          // example, a 404 gives Codigo "NotFound" and Descricao "Falha no retorno - NotFound".
          ReinfOcorrencia ocorrencia = new();
          ocorrencia.ReinfControleId = reinf.ReinfControleId;
          ocorrencia.Tipo = 1;
          ocorrencia.Codigo = response.StatusCode.ToString();
          ocorrencia.Descricao = "Falha no retorno - " + response.StatusCode;
          reinf.Ocorrencias.Add(ocorrencia);

          //Inserir Ocorrencias
          reinfService.AddOcorrencias(reinf.Ocorrencias.ToArray());

          reinf.Mensagem = "Falha no retorno";
          Gravar(reinf);
        }
      }
      catch (Exception ex)
      {
        retornoConsulta = ex.Message;

        //Remover as ocorrencias
        reinfService.RemoveOcorrencias(reinf.Ocorrencias.ToArray());

        ReinfOcorrencia ocorrencia = new();
        ocorrencia.ReinfControleId = reinf.ReinfControleId;
        ocorrencia.Tipo = 1;
        ocorrencia.Codigo = "999";
        ocorrencia.Descricao = StringUtils.SubstringMaxLength("Falha no retorno - " + retornoConsulta, 0, 999);
        reinf.Ocorrencias.Add(ocorrencia);

        //Inserir Ocorrencias
        reinfService.AddOcorrencias(reinf.Ocorrencias.ToArray());

        reinf.Mensagem = retornoConsulta;
        Gravar(reinf);
      }
    }

    /// <summary>
    /// Wraps the single control in an array because UpdateReinfControle takes a batch.
    /// </summary>
    public void Gravar(ReinfControle reinf)
    {
      var param = new ReinfControle[]
      {
        reinf
      };

      reinfService.UpdateReinfControle(param);
    }

    /// <summary>
    /// If deserialization yields null, nothing is changed or saved. Any exception, such as a
    /// missing node in the chain of property accesses, goes to the catch. When erros is false, that
    /// catch only saves the control. Consultar uses the default false.
    /// </summary>
    public virtual void TratarRetorno(ReinfControle reinfControle, string retornoEnvio, bool erros = false)
    {
      try
      {
        var retorno = (RetornoEnvio)XmlUtils.ToObject(retornoEnvio, typeof(RetornoEnvio));

        if (retorno != null)
        {
          reinfControle.XmlRetorno = retornoEnvio;

          // Status "2" means the batch was accepted. Status "1" means it is still processing.
          // Statuses "3", "8", "9" and "99" are treated as errors. Any other code only stores
          // XmlRetorno and saves.
          string codigo = retorno.RetornoLoteEventos.Status.CodigoStatus;

          if (codigo.Equals("2"))
          {
            reinfControle.Mensagem = "";

            reinfControle.ProtocoloEnvio = retorno.RetornoLoteEventos.DadosRecepcaoLote.ProtocoloEnvio;

            // The receipt hash, number and processing time come from the first non-null branch,
            // checked in this order: Reinf2, Reinf, ReinfTotal, ReinfRetCons. If all four are
            // null, only Mensagem and ProtocoloEnvio are updated.
            if (retorno.RetornoLoteEventos.RetornoEventos.Evento.RetornoEnvio2.Reinf2 != null)
            {
              reinfControle.HashRecibo = retorno.RetornoLoteEventos.RetornoEventos.Evento.RetornoEnvio2.Reinf2.EventoTotalizadorContribuicao.InformacaoRecebimentoEvento.Hash;
              reinfControle.NumeroRecibo = retorno.RetornoLoteEventos.RetornoEventos.Evento.RetornoEnvio2.Reinf2.EventoTotalizadorContribuicao.InformacaoRecebimentoEvento.NumeroRecibo;
              reinfControle.DataRetorno = retorno.RetornoLoteEventos.RetornoEventos.Evento.RetornoEnvio2.Reinf2.EventoTotalizadorContribuicao.InformacaoRecebimentoEvento.DataHoraProcessamento;
            }
            else if (retorno.RetornoLoteEventos.RetornoEventos.Evento.RetornoEnvio2.Reinf != null)
            {
              reinfControle.HashRecibo = retorno.RetornoLoteEventos.RetornoEventos.Evento.RetornoEnvio2.Reinf.EventoRetorno.InformacaoRecebimentoEvento.Hash;
              reinfControle.NumeroRecibo = retorno.RetornoLoteEventos.RetornoEventos.Evento.RetornoEnvio2.Reinf.EventoRetorno.InformacaoRecebimentoEvento.NumeroRecibo;
              reinfControle.DataRetorno = retorno.RetornoLoteEventos.RetornoEventos.Evento.RetornoEnvio2.Reinf.EventoRetorno.InformacaoRecebimentoEvento.DataHoraProcessamento;
            }
            else if (retorno.RetornoLoteEventos.RetornoEventos.Evento.RetornoEnvio2.ReinfTotal != null)
            {
              reinfControle.HashRecibo = retorno.RetornoLoteEventos.RetornoEventos.Evento.RetornoEnvio2.ReinfTotal.EventoTotalizador.InformacaoRecebimentoEvento.Hash;
              reinfControle.NumeroRecibo = retorno.RetornoLoteEventos.RetornoEventos.Evento.RetornoEnvio2.ReinfTotal.EventoTotalizador.InformacaoRecebimentoEvento.NumeroRecibo;
              reinfControle.DataRetorno = retorno.RetornoLoteEventos.RetornoEventos.Evento.RetornoEnvio2.ReinfTotal.EventoTotalizador.InformacaoRecebimentoEvento.DataHoraProcessamento;
            }
            else if (retorno.RetornoLoteEventos.RetornoEventos.Evento.RetornoEnvio2.ReinfRetCons != null)
            {
              reinfControle.HashRecibo = retorno.RetornoLoteEventos.RetornoEventos.Evento.RetornoEnvio2.ReinfRetCons.EventoRetornoConsolidado.InformacaoRecebimentoEvento.Hash;
              reinfControle.NumeroRecibo = retorno.RetornoLoteEventos.RetornoEventos.Evento.RetornoEnvio2.ReinfRetCons.EventoRetornoConsolidado.InformacaoRecebimentoEvento.NumeroRecibo;
              reinfControle.DataRetorno = retorno.RetornoLoteEventos.RetornoEventos.Evento.RetornoEnvio2.ReinfRetCons.EventoRetornoConsolidado.InformacaoRecebimentoEvento.DataHoraProcessamento;
            }
          }
          else if (codigo.Equals("3") || codigo.Equals("9") || codigo.Equals("8") || codigo.Equals("99"))
          {
            //Remove as ocorrencias
            reinfService.RemoveOcorrencias(reinfControle.Ocorrencias.ToArray());

            reinfControle.Mensagem = "Erro processamento";

            // Status "3" copies the batch status occurrences and then those of every non-null
            // ReinfTotal, Reinf and ReinfRetCons branch. This differs from status "2", which uses
            // only the first branch found. Tipo is parsed with ConvertUtils.ToInt32 using 0 as the
            // fallback.
            if (codigo.Equals("3"))
            {
              //Inserir as ocorrencias
              foreach (var ocorrenciaEvento in retorno.RetornoLoteEventos.Status.OcorrenciaEvento)
              {
                ReinfOcorrencia ocorrencia = new();
                ocorrencia.ReinfControleId = reinfControle.ReinfControleId;
                ocorrencia.Tipo = ConvertUtils.ToInt32(ocorrenciaEvento.Tipo, 0);
                ocorrencia.Codigo = ocorrenciaEvento.Codigo;
                ocorrencia.Descricao = StringUtils.SubstringMaxLength(ocorrenciaEvento.Descricao, 0, 999);
                reinfControle.Ocorrencias.Add(ocorrencia);
              }

              if (retorno.RetornoLoteEventos.RetornoEventos.Evento.RetornoEnvio2.ReinfTotal != null)
              {
                foreach (var ocorrenciaEvento in retorno.RetornoLoteEventos.RetornoEventos.Evento.RetornoEnvio2.ReinfTotal.EventoTotalizador.IdentificacaoRecebimentoRetorno.IdentificacaoStatus.OcorrenciaEvento)
                {
                  ReinfOcorrencia ocorrencia = new();
                  ocorrencia.ReinfControleId = reinfControle.ReinfControleId;
                  ocorrencia.Tipo = ConvertUtils.ToInt32(ocorrenciaEvento.Tipo, 0);
                  ocorrencia.Codigo = ocorrenciaEvento.Codigo;
                  ocorrencia.Descricao = StringUtils.SubstringMaxLength(ocorrenciaEvento.Descricao, 0, 999);
                  reinfControle.Ocorrencias.Add(ocorrencia);
                }
              }

              if (retorno.RetornoLoteEventos.RetornoEventos.Evento.RetornoEnvio2.Reinf != null)
              {
                foreach (var ocorrenciaEvento in retorno.RetornoLoteEventos.RetornoEventos.Evento.RetornoEnvio2.Reinf.EventoRetorno.RecRetorno.Status.OcorrenciaEvento)
                {
                  ReinfOcorrencia ocorrencia = new();
                  ocorrencia.ReinfControleId = reinfControle.ReinfControleId;
                  ocorrencia.Tipo = ConvertUtils.ToInt32(ocorrenciaEvento.Tipo, 0);
                  ocorrencia.Codigo = ocorrenciaEvento.Codigo;
                  ocorrencia.Descricao = StringUtils.SubstringMaxLength(ocorrenciaEvento.Descricao, 0, 999);
                  reinfControle.Ocorrencias.Add(ocorrencia);
                }
              }

              if (retorno.RetornoLoteEventos.RetornoEventos.Evento.RetornoEnvio2.ReinfRetCons != null)
              {
                foreach (var ocorrenciaEvento in retorno.RetornoLoteEventos.RetornoEventos.Evento.RetornoEnvio2.ReinfRetCons.EventoRetornoConsolidado.IdentificacaoRecebimentoRetorno.IdentificacaoStatus.OcorrenciaEvento)
                {
                  ReinfOcorrencia ocorrencia = new();
                  ocorrencia.ReinfControleId = reinfControle.ReinfControleId;
                  ocorrencia.Tipo = ConvertUtils.ToInt32(ocorrenciaEvento.Tipo, 0);
                  ocorrencia.Codigo = ocorrenciaEvento.Codigo;
                  ocorrencia.Descricao = StringUtils.SubstringMaxLength(ocorrenciaEvento.Descricao, 0, 999);
                  reinfControle.Ocorrencias.Add(ocorrencia);
                }
              }
            }
            else
            {
              //Inserir a mensagem retorno quando nao for rejeicao do lote
              ReinfOcorrencia ocorrencia = new();
              ocorrencia.ReinfControleId = reinfControle.ReinfControleId;
              ocorrencia.Tipo = 1;
              ocorrencia.Codigo = "99";
              // The status code is embedded in the message. For example, codigo "8" gives "Erro no
              // retorno do lote (CdResposta=8)".
              ocorrencia.Descricao = "Erro no retorno do lote (CdResposta=" + codigo + ")";
              reinfControle.Ocorrencias.Add(ocorrencia);
            }

            //Inserir Ocorrencias
            reinfService.AddOcorrencias(reinfControle.Ocorrencias.ToArray());
          }
          else if (codigo.Equals("1"))
          {
            //Lote em processamento
            reinfControle.DataRetorno = null;
          }

          // This save runs for every parsed status, including codes not handled above.
          Gravar(reinfControle);
        }
      }
      catch (Exception e)
      {
        // With erros set, the stored occurrences are replaced by one entry of Tipo 0 and code
        // "999". Its text is the raw response followed by the exception message. ProtocoloEnvio is
        // then cleared.
        if (erros)
        {
          //Remover as ocorrencias
          reinfService.RemoveOcorrencias(reinfControle.Ocorrencias.ToArray());

          ReinfOcorrencia ocorrencia = new()
          {
            ReinfControleId = reinfControle.ReinfControleId,
            Tipo = 0,
            Codigo = "999",
            Descricao = StringUtils.SubstringMaxLength(retornoEnvio + e.Message, 0, 999)
          };
          reinfControle.Ocorrencias.Add(ocorrencia);

          //Inserir Ocorrencias
          reinfService.AddOcorrencias(reinfControle.Ocorrencias.ToArray());
          reinfControle.ProtocoloEnvio = null;
        }

        // The control is saved whether or not erros is set, so any fields changed before the
        // exception are kept.
        Gravar(reinfControle);
      }
    }
  }
}
