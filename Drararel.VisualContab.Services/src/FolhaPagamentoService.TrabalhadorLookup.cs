/*
 * Looks up Trabalhador records through the unit of work's Trabalhador repository. A company-scoped
 * list lookup projects only the name and identifiers into new Trabalhador objects, choosing
 * partner or employee rows by a flag. Two single-worker lookups follow. One matches the
 * TrabalhadorIdBanco field. The other matches an employee id within a company and eagerly loads
 * the worker's related records.
 */
using Drararel.Framework.Core;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DataAccess.Migrations;
using Drararel.VisualContab.DataAccess.Context.Repositories.Entities;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Domain;
using Drararel.VisualContab.DomainModel.Common;
using FastReport;
using FastReport.Data;
using FastReport.Export.Pdf;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query.Internal;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Drararel.VisualContab.DomainModel;
using Drararel.VisualContab.Domain.Geral;
using Drararel.VisualContab.DataAccess.Context.Repositories;
using Drararel.VisualContab.DataAccess;
using Microsoft.EntityFrameworkCore.Query;
using System.Net.Http.Headers;

namespace Drararel.VisualContab.Services
{
    public partial class FolhaPagamentoService : IFolhaPagamentoService
    {
        public IList<Trabalhador> GetAllTrabalhadorByEmpresaLookup(int? empresaId, bool socio = false)
        {

            // Starts empty, so a call with no matching rows yields an empty list rather than null.
            var lstRetorno = new List<Trabalhador> { };

            // When socio is true, rows must have a SocioId, and a null empresaId widens the search
            // to every row whose EmpresaId is above zero; for example, empresaId null returns
            // partners of all companies.
            if (socio)
                foreach (var item in unitOfWork.TrabalhadorRepository.Get(
                    x => (empresaId.HasValue ? x.EmpresaId == empresaId : x.EmpresaId > 0) && x.SocioId != null,
                    s => new { s.EmpresaId, s.SocioId, Name = s.Nome }))
                    lstRetorno.Add(new Trabalhador { EmpresaId = item.EmpresaId, SocioId = item.SocioId, Nome = item.Name });
            else
                foreach (var item in unitOfWork.TrabalhadorRepository.Get(
                    x => x.EmpresaId == empresaId && x.FuncionarioId != null,
                    s => new { s.EmpresaId, s.FuncionarioId, Name = s.Nome }))
                    lstRetorno.Add(new Trabalhador { EmpresaId = item.EmpresaId, FuncionarioId = item.FuncionarioId, Nome = item.Name });

            return lstRetorno;
        }

        public Trabalhador? GeTrabalhadorLookup(int id)
        {

            // The id is compared with TrabalhadorIdBanco, and whatever the repository returns,
            // including null, goes back unchanged.
            var s = unitOfWork.TrabalhadorRepository.Get(w => w.TrabalhadorIdBanco == id, false);

            return s;
        }

        public Trabalhador? GetTrabalhadorByFuncionarioId(int id, int empresaId)
        {
            // Salarios is included three times because each ThenInclude chain follows one path; EF
            // Core merges them into one loaded collection carrying all three branches: weekly
            // schedule down to Horario, salary type, and function with its CBO.
            var trabalhador = unitOfWork.TrabalhadorRepository
                .GetAll(w => w.FuncionarioId == id && w.EmpresaId == empresaId, null,
                i => i.Include(x => x.Instrucao)
                .Include(x => x.Demissao)
                .Include(x => x.Preliminar)
                .Include(x => x.Salarios)
                    .ThenInclude(s => s.HorarioSemanal)
                          .ThenInclude(s => s.HorarioSemanalItem)
                               .ThenInclude(s => s.Horario)
                .Include(x => x.Salarios)
                    .ThenInclude(s => s.TipoSalario)
                 .Include(x => x.Salarios)
                    .ThenInclude(s => s.Funcao)
                         .ThenInclude(s => s.CBO)
                 .Include(x => x.Dependente)
                    .ThenInclude(d => d.Parentesco)
                 .Include(x => x.Sindicato)
                 .Include(x => x.Funcao)
                 .Include(x => x.Empresa)
                 .Include(x => x.EstadoCivil)
                 .Include(x => x.Sexo)
                 .Include(x => x.Logradouro)
                 .Include(x => x.Municipio)
                 .Include(x => x.LocalNascimento)
                 .Include(x => x.PaisNascimento)
                 .Include(x => x.Nacionalidade)
                 .Include(x => x.Afastamentos)
                    .ThenInclude(d => d.Afastamento));

            // Returns null when no worker matches; if several match, only the first returned is
            // kept.
            return trabalhador.FirstOrDefault();
        }
    }

}
