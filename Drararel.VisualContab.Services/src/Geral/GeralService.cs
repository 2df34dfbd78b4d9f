/*
 * Read-only queries over companies (Empresa), their classifications (Enquadramento), partners
 * (Socio), the office, closings and municipalities, all made through repositories on the injected
 * unit of work. Most methods pass a filter, a null second argument and an Include chain to GetAll,
 * then materialize the result with ToList or FirstOrDefault. Lookup methods project a few columns
 * into new Socio or Empresa objects, so those objects carry no related data.
 * GetEmpresaByIdEnquadramentoValido and GetEnquadramentoValido build on
 * GetAllEnquadramentoByEmpresa to pick the classification in force at a given period.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.Geral;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using System.Dynamic;

namespace Drararel.VisualContab.Services.Geral
{
    public class GeralService : IGeralService
    {
        /// <summary>
        /// Source of every repository used here; all methods share it and none of them writes
        /// through it.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;

        public GeralService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        public IList<Empresa> GetAllEmpresa()
        {
            // The EmpresaId > 0 filter returns every company with a positive key, loading
            // classifications with their state regime, inscription type, partners and parent
            // company, but not Municipio as GetEmpresaById does.
            IList<Empresa> lista = this.unitOfWork.EmpresaRepository.GetAll(w => w.EmpresaId > 0,
              null,
              i => i.Include(e => e.Enquadramentos).ThenInclude(s => s.RegimeEstadual).Include(e => e.Enquadramentos).Include(e => e.TipoInscricao).Include(e => e.Socios).Include(e => e.Matriz)
                ).ToList();

            return lista;
        }
        public IList<Empresa> GetListEmpresaESocial()
        {
            // Both flags are compared to 1, so a company is returned only when it is active and
            // also flagged for eSocial generation.
            IList<Empresa> lista = this.unitOfWork.EmpresaRepository.GetAll(w => (w.Ativo == 1) && (w.GeraESocial == 1),
              null,
              i => i.Include(e => e.Enquadramentos).ThenInclude(s => s.RegimeEstadual).Include(e => e.Enquadramentos).Include(e => e.TipoInscricao).Include(e => e.Socios).Include(e => e.Matriz)
                ).ToList();

            return lista;
        }

        public IList<Empresa> GetListEmpresaAtiva()
        {
            IList<Empresa> lista = this.unitOfWork.EmpresaRepository.GetAll(w => w.Ativo == 1,
              null,
              i => i.Include(e => e.Enquadramentos).ThenInclude(s => s.RegimeEstadual).Include(e => e.Enquadramentos).Include(e => e.TipoInscricao).Include(e => e.Socios).Include(e => e.Matriz)
                ).ToList();

            return lista;
        }
        public Empresa GetEmpresaById(int id)
        {
            // The ThenInclude on Matriz also loads the parent company's classifications; the
            // result is null when no company has this id.
            Empresa resultado = this.unitOfWork.EmpresaRepository.GetAll(e => e.EmpresaId == id,
              null,
                i => i.Include(e => e.TipoInscricao)
                .Include(e => e.Municipio)
                .Include(e => e.Socios)
                .Include(e => e.Enquadramentos)
                .ThenInclude(s => s.RegimeEstadual)
                .Include(e => e.Matriz)
                .ThenInclude(e => e.Enquadramentos)
            ).FirstOrDefault();

            return resultado;
        }
        public Empresa GetEmpresaByIdEnquadramentoValido(int id, DateTime periodo)
        {
            var enquadramentos = this.GetAllEnquadramentoByEmpresa(id);
            // Picks the latest classification not after the period: with periods January, March
            // and June and periodo in April, March is chosen. If every period is later, the result
            // is null.
            var enquadramento = enquadramentos?.Where(w => (w.EmpresaId == id) && (w.Periodo <= periodo)).OrderByDescending(o => o.Periodo).FirstOrDefault();

            List<Enquadramento> enquadamentoLista = new List<Enquadramento>();
            // The null case is added as is, so the list always has exactly one element.
            enquadamentoLista.Add(enquadramento);

            // Only Matriz is loaded; the Enquadramentos collection is then replaced, so the
            // returned company carries just the single classification chosen above.
            Empresa empresa = this.unitOfWork.EmpresaRepository.GetAll(e => e.EmpresaId == id, null, i => i.Include(e => e.Matriz)).FirstOrDefault();
            if (empresa != null)
            {
                empresa.Enquadramentos = enquadamentoLista;
            }

            return empresa;
        }
        public IList<Enquadramento> GetAllEnquadramentoByEmpresa(int id)
        {
            // Loads state regime, legal nature and union with each classification; callers filter
            // by period themselves.
            IList<Enquadramento> lista = this.unitOfWork.EnquadramentoRepository.GetAll(w => w.EmpresaId == id, null, i => i.Include(s => s.RegimeEstadual).Include(s => s.NaturezaJuridica).Include(s => s.Sindicato)).ToList();

            return lista;
        }
        public IList<Socio> GetAllSocioLookup()
        {
            IList<Socio> lista = new List<Socio>();
            // Get takes a selector here, so only three columns are read; each projected row is
            // copied into a new Socio with no other fields set.
            foreach (var obj in this.unitOfWork.SocioRepository.Get(w => w.SocioId > 0,
                s => new
                {
                    s.EmpresaId,
                    s.SocioId,
                    s.Nome
                }))
            {
                int socioId = obj.SocioId;
                string nome = obj.Nome;
                lista.Add(new Socio
                {
                    EmpresaId = obj.EmpresaId,
                    SocioId = socioId,
                    Nome = nome
                });
            }

            return lista;
        }
        public Escritorio GetEscritorio()
        {
            // Returns the first office with a positive key and its accountant, or null when there
            // is none.
            Escritorio resultado = this.unitOfWork.EscritorioRepository.GetAll(w => w.EscritorioId > 0,
              null,
              i => i.Include(s => s.Contador)
            ).FirstOrDefault();

            return resultado;
        }
        public IList<Enquadramento> GetEnquadramentoValido(int empresaId, DateTime periodo)
        {
            // Same selection as in GetEmpresaByIdEnquadramentoValido; the returned list holds one
            // entry, which is null when no classification starts on or before the period.
            var enquadramento = this.GetAllEnquadramentoByEmpresa(empresaId).Where(w => (w.EmpresaId == empresaId) && (w.Periodo <= periodo)).OrderByDescending(o => o.Periodo).FirstOrDefault();

            List<Enquadramento> enquadamentoLista = new List<Enquadramento>();
            enquadamentoLista.Add(enquadramento);

            return enquadamentoLista;
        }
        public Fechamento GetFechamentoByEmpresaPeriodo(int empresaId, DateTime periodo)
        {
            // Periodo must equal the argument exactly, so a value with a different day or time
            // matches nothing; the null include argument loads no related data.
            Fechamento resultado = this.unitOfWork.FechamentoRepository.GetAll(w => (w.EmpresaId == empresaId) && w.Periodo == periodo,
              null,
              null
            ).FirstOrDefault();

            return resultado;
        }
        public IList<Empresa> GetListEmpresaMatrizFilial(int empresaId)
        {
            IList<Empresa> lista = new List<Empresa>();
            // Matches the company itself and every company whose MatrizId points to it: for
            // empresaId 5 with branches 7 and 9 the result holds ids 5, 7 and 9, each an Empresa
            // with only EmpresaId set.
            foreach (var obj in this.unitOfWork.EmpresaRepository.Get(w => w.EmpresaId == empresaId ||
            w.MatrizId == empresaId,
                s => new
                {
                    s.EmpresaId
                }))
            {
                int codigo = obj.EmpresaId;
                lista.Add(new Empresa
                {
                    EmpresaId = codigo
                });
            }

            return lista;
        }
        public Municipio GetMunicipio(int id)
        {
            // Returns the municipality with this id through the repository's single-entity Get.
            return this.unitOfWork.MunicipioRepository.Get(w => w.MunicipioId == id, false);
        }
        public Socio GetSocioById(int empresaId, int socioId)
        {
            // Partners are keyed by company and partner id together, so both are required; this
            // loads the full graph, including dependents with kinship, role with CBO and leaves
            // with their type.
            Socio resultado = this.unitOfWork.SocioRepository.GetAll(s => s.EmpresaId == empresaId && s.SocioId == socioId,
              null,
              i => i.Include(e => e.Empresa)
              .Include(e => e.EstadoCivil)
              .Include(e => e.Logradouro)
              .Include(e => e.Sexo)
              .Include(s => s.LocalNascimento)
              .Include(s => s.Municipio)
              .Include(s => s.Nacionalidade)
              .Include(s => s.PaisNascimento)
              .Include(s => s.Dependente)
              .ThenInclude(d => d.Parentesco)
              .Include(e => e.Retiradas)
              .Include(e => e.Funcao)
              .ThenInclude(e => e.CBO)
              .Include(e => e.Preliminar)
              .Include(e => e.Demissao)
              .Include(e => e.Instrucao)
              .Include(e => e.Afastamentos)
              .ThenInclude(d => d.Afastamento)
            ).FirstOrDefault();

            return resultado;
        }
        public Socio GetSocioById(int trabalhadorId)
        {
            // This overload matches TrabalhadorIdBanco rather than SocioId and loads only
            // dependents and their kinship.
            Socio resultado = this.unitOfWork.SocioRepository.GetAll(w => w.TrabalhadorIdBanco == trabalhadorId,
              null,
              i => i.Include(s => s.Dependente)
              .ThenInclude(p => p.Parentesco)
            ).FirstOrDefault();

            return resultado;
        }

        /// <summary>
        /// Lookup of one partner by SocioId, carrying only EmpresaId, SocioId and Nome like the other
        /// partner lookups. The same SocioId can exist under several companies; the first is returned,
        /// or null when none matches.
        /// </summary>
        public Socio GetSocioLookup(int id)
        {
            return this.unitOfWork.SocioRepository.Get(w => w.SocioId == id,
                s => new Socio
                {
                    EmpresaId = s.EmpresaId,
                    SocioId = s.SocioId,
                    Nome = s.Nome
                }).FirstOrDefault();
        }

        public IList<Socio> GetAllSocioByEmpresaLookup(int empresaId)
        {
            IList<Socio> lista = new List<Socio>();
            // Same projection as GetAllSocioLookup, restricted to one company's partners.
            foreach (var obj in this.unitOfWork.SocioRepository.Get(x => x.EmpresaId == empresaId,
                s => new
                {
                    s.EmpresaId,
                    s.SocioId,
                    s.Nome
                }))
            {
                int socioId = obj.SocioId;
                string nome = obj.Nome;
                lista.Add(new Socio
                {
                    EmpresaId = obj.EmpresaId,
                    SocioId = socioId,
                    Nome = nome
                });
            }

            return lista;
        }
    }
}
