/*
 * Reads employee (Funcionario) and CAT records through the shared unitOfWork repositories for the
 * partial FolhaPagamentoService. One query loads a single employee with its related data eagerly
 * loaded. Another builds a light list of every employee holding only keys and name. A third
 * returns CAT records together with their Trabalhador.
 */
using System.Collections.Generic;
using System.Linq;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.Framework.Core.Enumerador;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.FolhaPagamento.SST;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
namespace Drararel.VisualContab.Services
{
    public partial class FolhaPagamentoService : IFolhaPagamentoService
    {
        public Funcionario GetFuncionarioById(int empresaId, int funcionarioId)
        {
            // The filter uses both keys, so at most the first match is taken, and FirstOrDefault
            // returns null when no employee matches. Salarios is included several times because
            // each ThenInclude chain can follow only one path, such as HorarioSemanal down to
            // Horario, FormaPagamento, TipoSalario or Funcao with its CBO.
            return unitOfWork.FuncionarioRepository.GetAll(w => w.EmpresaId == empresaId && w.FuncionarioId == funcionarioId, null,
                i => i.Include(a => a.Afastamentos).ThenInclude(b => b.Afastamento)
                .Include(a => a.Empresa)
                .Include(a => a.Preliminar)
                .Include(a => a.Salarios).ThenInclude(h => h.HorarioSemanal).ThenInclude(h => h.HorarioSemanalItem).ThenInclude(item=> item.Horario)
                .Include(a => a.Salarios).ThenInclude(h => h.FormaPagamento)
                .Include(a => a.Salarios).ThenInclude(h => h.TipoSalario)
                .Include(a => a.Salarios).ThenInclude(h => h.Funcao)
                .Include(a => a.Salarios).ThenInclude(h => h.Funcao.CBO)
                .Include(a => a.Dependente).ThenInclude(d => d.Parentesco)
                .Include(a => a.TipoDeficiencia)
                .Include(a => a.Logradouro)
                .Include(a => a.Sindicato)
                .Include(a => a.Departamento)
                .Include(a => a.Nacionalidade)
                .Include(a => a.PaisNascimento)
                .Include(a => a.Admissao)
                .Include(a => a.Instrucao)
                .Include(a => a.EstadoCivil)
                .Include(a => a.Raca)
                .Include(a => a.Sexo)
                .Include(a => a.Municipio).Include(a => a.LocalNascimento)
                .Include(a => a.PensaoAlimenticias)
                ).FirstOrDefault();
        }

        public IList<Funcionario> GetAllFuncionarioLookUp()
        {
            IList<Funcionario> funcionarios = new List<Funcionario>();
            // Only EmpresaId, FuncionarioId and Nome are selected, so every other property of the
            // returned Funcionario objects keeps its default value. ForAll runs on several threads
            // and gives no ordering, so the list order can change between calls.
            unitOfWork.FuncionarioRepository.Get(x => x.EmpresaId > 0, s => new { s.EmpresaId, s.FuncionarioId, s.Nome }).AsParallel().ForAll(item =>
            {
                // List<T> is not thread-safe, so each Add from the parallel loop is guarded by
                // this lock.
                lock (funcionarios)
                {
                    funcionarios.Add(new Funcionario { EmpresaId = item.EmpresaId, FuncionarioId = item.FuncionarioId, Nome = item.Nome });
                }
            });
            return funcionarios;
        }
        
        public IList<CAT> GetAllCAT(Enumeradores.TipoRegistro tipoTrabalhador)
        {
            if (tipoTrabalhador == Enumeradores.TipoRegistro.Trabalhador)
                return unitOfWork.CATRepository.GetAll(w => w.CatId > 0, null, i => i.Include(s => s.Trabalhador)).ToList();
            else
                return unitOfWork.CATRepository.GetAll(w => w.CatId > 0, null, i => i.Include(s => s.Trabalhador)).ToList();
        }
    }
}
