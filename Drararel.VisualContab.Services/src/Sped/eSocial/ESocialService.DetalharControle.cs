/*
 * Fills in the ObjetoSecundario of an eSocial control record with a code and a readable
 * description of the entity its ChaveSecundaria points to. The entity list to search is chosen by
 * TipoEventoId, and for some event types also by Tipo or TipoEventoExcluirId. Each lookup is a
 * linear scan of a list that the caller loads beforehand. When nothing matches, the raw key and
 * "NÃO ENCONTRADO" are used instead. When there is no key, or the event type is not mapped, the
 * control's company is used.
 */
using AutoMapper;
using Drararel.Framework.Core.Cache;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Evento = Drararel.VisualContab.DomainModel.FolhaPagamento.Evento;
using Drararel.VisualContab.DomainModel.FolhaPagamento.SST;
using Drararel.VisualContab.DomainModel.FolhaPagamento.SST.AmbienteTrabalho;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DomainModel.x7;
using Drararel.VisualContab.Respository;
using Drararel.VisualContab.Respository.eSocial;
using Drararel.VisualContab.Respository.FolhaPagamento;
using Drararel.VisualContab.Respository.FolhaPagamento.SST;
using Drararel.VisualContab.Respository.MDFe;
using Drararel.VisualContab.Respository.Mensagem;
using Drararel.VisualContab.Respository.x7;
using Drararel.VisualContab.Services.Sped.eSocial.ViewModel;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;

using Drararel.VisualContab.Services.InvoiceMDFe.ViewModel;
using System.Security.Cryptography.X509Certificates;
using System.Xml.XPath;
using Drararel.VisualContab.Services.Sped.eSocial.Helper;

namespace Drararel.VisualContab.Services.Sped.eSocial
{
    public partial class ESocialService : IESocialService
    {
        /// <summary>
        /// Only currentControle is changed. The lists are read, never modified, and may be empty,
        /// which leads to the not-found fallbacks. The control's Empresa must be loaded on the
        /// paths that read Empresa.Nome: no key, the outer default, and the deletion branches that
        /// fall back to the company.
        /// </summary>
        private static void DetalharControle(
            ESocialControle currentControle,
            IList<Evento> eventos,
            IList<Tomador> tomadores,
            IList<Funcao> funcoes,
            IList<Horario> horarios,
            IList<Drararel.VisualContab.DomainModel.Geral.Socio> socios,
            IList<Ferias> ferias,
            IList<Funcionario> funcionarios,
            IList<CAT> cats,
            IList<ASO> asos,
            IList<ExposicaoRisco> expRiscos,
            IList<Intermitente> intermitentes,
            IList<Reintegracao> reintegracoes,
            IList<ExameToxicologico> exameToxicologicos
            )
        {
            // Without a secondary key there is nothing to look up, so the else branch describes
            // the control by its own company.
            if (currentControle.ChaveSecundaria.HasValue)
            {
                // Each case searches with FirstOrDefault, so when a list holds duplicate ids, the
                // first one in list order is used.
                switch (currentControle.TipoEventoId)
                {
                    case 3:
                        // The event id is the key's decimal text with its last four characters
                        // removed. For example, key 1052024 gives "1052024", then "105", then
                        // EventoId 105. A key string shorter than four characters makes Substring
                        // throw, and ToInt32 is given 0 as its fallback value.
                        int codigoEvento = Drararel.Framework.Core.Convert.ConvertUtils.ToInt32((Drararel.Framework.Core.Convert.ConvertUtils.ToString(currentControle.ChaveSecundaria).Substring(0, Drararel.Framework.Core.Convert.ConvertUtils.ToString(currentControle.ChaveSecundaria).Length - 4)),0);
                        Evento? evento = eventos.Where(w => w.EventoId == codigoEvento).FirstOrDefault();
                        // Codigo keeps the full composite key, not the extracted event id. A
                        // missing event therefore still shows the original key.
                        currentControle.ObjetoSecundario = new ObjetoSecundario()
                        {
                            Codigo = Convert.ToInt32(currentControle.ChaveSecundaria),
                            Descricao = evento?.Descricao ?? "NÃO ENCONTRADO",
                        };
                        break;

                    case 4:
                        // Tomador, Funcao and Horario are matched on their id alone, with no
                        // company filter. The lists are assumed to be scoped already.
                        Tomador? tomador = tomadores.Where(w => w.TomadorId == currentControle.ChaveSecundaria).FirstOrDefault();
                        currentControle.ObjetoSecundario = new ObjetoSecundario()
                        {
                            Codigo = tomador?.TomadorId ?? Convert.ToInt32(currentControle.ChaveSecundaria),
                            Descricao = tomador?.Nome ?? "NÃO ENCONTRADO",
                        };
                        break;

                    case 5:
                        Funcao? funcao = funcoes.Where(w => w.FuncaoId == currentControle.ChaveSecundaria).FirstOrDefault();
                        currentControle.ObjetoSecundario = new ObjetoSecundario()
                        {
                            Codigo = funcao?.FuncaoId ?? Convert.ToInt32(currentControle.ChaveSecundaria),
                            Descricao = funcao?.Descricao ?? "NÃO ENCONTRADO",
                        };
                        break;

                    case 8:
                        Horario? horario = horarios.Where(w => w.HorarioId == currentControle.ChaveSecundaria).FirstOrDefault();
                        currentControle.ObjetoSecundario = new ObjetoSecundario()
                        {
                            Codigo = horario?.HorarioId ?? Convert.ToInt32(currentControle.ChaveSecundaria),
                            Descricao = horario?.Descricao ?? "NÃO ENCONTRADO",
                        };
                        break;

                    // These event types refer to a person. Tipo decides whether that person is
                    // looked up as a partner, as a vacation period, or as an employee.
                    case 9:
                    case 12:
                    case 15:
                    case 25:
                    case 26:
                    case 27:
                    case 30:
                    case 36:
                        switch (currentControle.Tipo)
                        {
                            case 2:
                            case 6:
                            case 7:
                                // Partners are matched on both EmpresaId and SocioId, so a partner
                                // with the same id in another company is never picked.
                                Socio? socio = socios.Where(w => w.EmpresaId == currentControle.EmpresaId && w.SocioId == currentControle.ChaveSecundaria).FirstOrDefault();
                                currentControle.ObjetoSecundario = new ObjetoSecundario()
                                {
                                    Codigo = socio?.SocioId ?? Convert.ToInt32(currentControle.ChaveSecundaria),
                                    Descricao = socio?.Nome ?? "NÃO ENCONTRADO",
                                };
                                break;

                            case 3:
                                // Vacation periods are matched on FeriasId only. The resulting
                                // Codigo is the employee id, not the vacation id.
                                Ferias? periodoFerias = ferias.Where(w => w.FeriasId == currentControle.ChaveSecundaria).FirstOrDefault();
                                // Unlike the other branches, this one has no "NÃO ENCONTRADO"
                                // fallback. When no period matches, both null-conditional parts
                                // become null and the concatenation gives just " - Gozo Inicial:
                                // ".
                                currentControle.ObjetoSecundario = new ObjetoSecundario()
                                {
                                    Codigo = periodoFerias?.FuncionarioId ?? Convert.ToInt32(currentControle.ChaveSecundaria),
                                    Descricao = periodoFerias?.Trabalhador.Nome + " - Gozo Inicial: " + periodoFerias?.GozoInicial.ToString("dd/MM/yyyy")
                                };
                                break;

                            default:
                                // Every Tipo other than 2, 3, 6 and 7 is treated as an employee,
                                // matched on company and employee id.
                                Funcionario? funcionario = funcionarios.Where(w => w.EmpresaId == currentControle.EmpresaId && w.FuncionarioId == currentControle.ChaveSecundaria).FirstOrDefault();
                                currentControle.ObjetoSecundario = new ObjetoSecundario()
                                {
                                    Codigo = funcionario?.FuncionarioId ?? Convert.ToInt32(currentControle.ChaveSecundaria),
                                    Descricao = funcionario?.Nome ?? "NÃO ENCONTRADO",
                                };
                                break;
                        }
                        break;

                    case 28:
                        // CAT, ASO, exposure-risk, intermittent and reintegration records are
                        // matched by their own id, and the description is the related worker's
                        // name. Trabalhador is dereferenced without a null check once a record is
                        // found, so it has to be loaded with the record.
                        CAT? cat = cats.Where(w => w.CatId == currentControle.ChaveSecundaria).FirstOrDefault();
                        currentControle.ObjetoSecundario = new ObjetoSecundario()
                        {
                            Codigo = cat?.CatId ?? Convert.ToInt32(currentControle.ChaveSecundaria),
                            Descricao = cat?.Trabalhador.Nome ?? "NÃO ENCONTRADO",
                        };
                        break;

                    case 29:
                        // For ASO the code shown is the employee id taken from the record, not
                        // AsoId.
                        ASO? aso = asos.Where(w => w.AsoId == currentControle.ChaveSecundaria).FirstOrDefault();
                        currentControle.ObjetoSecundario = new ObjetoSecundario()
                        {
                            Codigo = aso?.FuncionarioId ?? Convert.ToInt32(currentControle.ChaveSecundaria),
                            Descricao = aso?.Trabalhador.Nome ?? "NÃO ENCONTRADO",
                        };
                        break;

                    case 31:
                        ExposicaoRisco? expRisco = expRiscos.Where(w => w.ExposicaoRiscoId == currentControle.ChaveSecundaria).FirstOrDefault();
                        currentControle.ObjetoSecundario = new ObjetoSecundario()
                        {
                            Codigo = expRisco?.ExposicaoRiscoId ?? Convert.ToInt32(currentControle.ChaveSecundaria),
                            Descricao = expRisco?.Trabalhador.Nome ?? "NÃO ENCONTRADO",
                        };
                        break;

                    case 34:
                        Intermitente? intermitente = intermitentes.Where(w => w.IntermitenteId == currentControle.ChaveSecundaria).FirstOrDefault();
                        currentControle.ObjetoSecundario = new ObjetoSecundario()
                        {
                            Codigo = intermitente?.IntermitenteId ?? Convert.ToInt32(currentControle.ChaveSecundaria),
                            Descricao = intermitente?.Trabalhador.Nome ?? "NÃO ENCONTRADO",
                        };
                        break;

                    case 35:
                        Reintegracao? reintegracao = reintegracoes.Where(w => w.ReintegracaoId == currentControle.ChaveSecundaria).FirstOrDefault();
                        currentControle.ObjetoSecundario = new ObjetoSecundario()
                        {
                            Codigo = reintegracao?.ReintegracaoId ?? Convert.ToInt32(currentControle.ChaveSecundaria),
                            Descricao = reintegracao?.Trabalhador.Nome ?? "NÃO ENCONTRADO",
                        };
                        break;

                    case 37:
                    case 38:
                        // Event types 37 and 38 always resolve to a partner of the same company,
                        // whatever the Tipo.
                        Socio? socioContratante = socios.Where(w => w.EmpresaId == currentControle.EmpresaId && w.SocioId == currentControle.ChaveSecundaria).FirstOrDefault();
                        currentControle.ObjetoSecundario = new ObjetoSecundario()
                        {
                            Codigo = socioContratante?.SocioId ?? Convert.ToInt32(currentControle.ChaveSecundaria),
                            Descricao = socioContratante?.Nome ?? "NÃO ENCONTRADO",
                        };
                        break;

                    case 41:
                        // For deletion events the displayed entity follows the type of the event
                        // being deleted (TipoEventoExcluirId). This mirrors the person lookup of
                        // the outer switch, but without the vacation lookup.
                        switch (currentControle.TipoEventoExcluirId)
                        {
                            case 12:
                            case 15:
                            case 25:
                            case 30:
                            case 36:
                                // Only deleted types 12, 15, 25, 30 and 36 reach this Tipo switch.
                                // Any other deleted type is described by the company.
                                switch (currentControle.Tipo)
                                {
                                    case 2:
                                    case 6:
                                    case 7:
                                        Socio? socio = socios.Where(w => w.EmpresaId == currentControle.EmpresaId && w.SocioId == currentControle.ChaveSecundaria).FirstOrDefault();
                                        currentControle.ObjetoSecundario = new ObjetoSecundario()
                                        {
                                            Codigo = socio?.SocioId ?? Convert.ToInt32(currentControle.ChaveSecundaria),
                                            Descricao = socio?.Nome ?? "NÃO ENCONTRADO",
                                        };
                                        break;

                                    // A deleted vacation event (Tipo 3 under type 30) is described
                                    // by company name with the raw key appended, and the Ferias
                                    // list is not searched. For example, key 77 gives "<company>
                                    // (Ferias: 77 )". Tipo 3 under the other deleted types falls
                                    // to the employee default.
                                    case 3 when currentControle.TipoEventoExcluirId == 30:
                                        currentControle.ObjetoSecundario = new ObjetoSecundario()
                                        {
                                            Codigo = currentControle.EmpresaId,
                                            Descricao = currentControle.Empresa.Nome +" (Ferias: " + currentControle.ChaveSecundaria + " )"
                                        };
                                        break;

                                    default:
                                        // This is the same employee lookup as the outer default,
                                        // filtered by company and employee id.
                                        Funcionario? funcionario = funcionarios.Where(w => w.EmpresaId == currentControle.EmpresaId && w.FuncionarioId == currentControle.ChaveSecundaria).FirstOrDefault();
                                        currentControle.ObjetoSecundario = new ObjetoSecundario()
                                        {
                                            Codigo = funcionario?.FuncionarioId ?? Convert.ToInt32(currentControle.ChaveSecundaria),
                                            Descricao = funcionario?.Nome ?? "NÃO ENCONTRADO",
                                        };
                                        break;
                                }
                                break;

                            // Deleted types without a person-specific lookup show the company id
                            // and name.
                            default:
                                currentControle.ObjetoSecundario = new ObjetoSecundario()
                                {
                                    Codigo = currentControle.EmpresaId,
                                    Descricao = currentControle.Empresa.Nome
                                };
                                break;
                        }
                        break;
                    case 47:
                        // Toxicological exams are found by their own id, but the code shown is
                        // TrabalhadorId from the exam.
                        ExameToxicologico? exameToxicologico = exameToxicologicos.Where(w => w.ExameToxicologicoId == currentControle.ChaveSecundaria).FirstOrDefault();
                        currentControle.ObjetoSecundario = new ObjetoSecundario()
                        {
                            Codigo = exameToxicologico?.TrabalhadorId ?? Convert.ToInt32(currentControle.ChaveSecundaria),
                            Descricao = exameToxicologico?.Trabalhador.Nome ?? "NÃO ENCONTRADO",
                        };
                        break;

                    // Any event type not listed above ignores the key and shows the company, as in
                    // the no-key branch.
                    default:
                        currentControle.ObjetoSecundario = new ObjetoSecundario()
                        {
                            Codigo = currentControle.EmpresaId,
                            Descricao = currentControle.Empresa.Nome
                        };
                        break;
                }
            }
            else
            {
                // Codigo here is the company id, so the same Codigo can mean a company or an
                // entity depending on the branch taken.
                currentControle.ObjetoSecundario = new ObjetoSecundario()
                {
                    Codigo = currentControle.EmpresaId,
                    Descricao = currentControle.Empresa.Nome
                };
            }
        }
    }
}
