/*
 * Validates, creates, updates, soft-deletes and pages through toxicological exam records of
 * workers, returning results as success/entity tuples or paged DTOs. Create and Update first run
 * Validate, then write inside a unit-of-work transaction that is rolled back on any exception.
 * Validation errors collect in the injected dictionary that GetErrors later returns, so a caller
 * reads errors from the same service instance that ran Validate. Deletion only stamps a deletion
 * date, and the paged query leaves such records out.
 */
using System;
using System.Linq;
using AutoMapper;
using Drararel.Framework.Core.Extensions;
using Drararel.Framework.Core.Utils;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.Service.Validate;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;
using System.Linq.Expressions;
using Drararel.VisualContab.DomainModel.Geral;
using Microsoft.EntityFrameworkCore;

namespace Drararel.VisualContab.Services.FolhaPagamento
{
    public class ExameToxicologicoService : IExameToxicologicoService
    {
        /// <summary>
        /// Wraps each write in CreateTransaction, Save and Commit, with Rollback on failure.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;
        private readonly IBaseRepository<ExameToxicologico> exameToxicologicoRepository;
        /// <summary>
        /// Shared by every Validate call on this instance and never cleared here, so errors added
        /// earlier stay in it.
        /// </summary>
        private readonly IValidationDictionary validationDictionary;

        public ExameToxicologicoService(IUnitOfWork unitOfWork, IBaseRepository<ExameToxicologico> exameToxicologicoRepository, IValidationDictionary validationDictionary)
        {
            this.unitOfWork = unitOfWork;
            this.exameToxicologicoRepository = exameToxicologicoRepository;
            this.validationDictionary = validationDictionary;
        }

        /// <summary>
        /// Runs every check instead of stopping at the first failure, so one call can report
        /// several fields; the id checks apply only when update is true.
        /// </summary>
        public bool Validate(ExameToxicologico objeto, bool update)
        {
            if (update)
            {
                if (objeto.ExameToxicologicoId == 0)
                {
                    validationDictionary.AddError("exameToxicologicoId", "Código é obrigatório.");
                }
                else if (exameToxicologicoRepository.GetAll(w => w.ExameToxicologicoId == objeto.ExameToxicologicoId).FirstOrDefault() == null)
                {
                    validationDictionary.AddError("exameToxicologicoId", "Código não encontrado.");
                }
            }

            if (objeto.TrabalhadorId == 0)
            {
                validationDictionary.AddError("trabalhadorId", "Trabalhador é obrigatório.");
            }

            if (string.IsNullOrEmpty(objeto.CnpjLaboratorio))
            {
                validationDictionary.AddError("cnpjLaboratorio", "Cnpj laboratório é obrigatório");
            }
            else if (!objeto.CnpjLaboratorio.ValidarCnpj())
            {
                validationDictionary.AddError("cnpjLaboratorio", "Cnpj inválido");
            }

            // Needs at least 11 characters, so a null or short code fails here before the
            // Substring calls below can run.
            if (string.IsNullOrEmpty(objeto.CodigoSequencialExame) || objeto.CodigoSequencialExame.Length < 11)
            {
                validationDictionary.AddError("codigoSequencialExame", "O codigo sequencial é inválido, deve obter 11 caracteres.");
            }
            else if(!string.IsNullOrEmpty(objeto.CodigoSequencialExame.Substring(0,2).SomenteNumeros()) || objeto.CodigoSequencialExame.Substring(2, 9).SomenteNumeros().Length < 9)
            {
                validationDictionary.AddError("codigoSequencialExame", "Os dois primeiros caracteres, devem ser letras e os ultimos 9 caracteres, devem ser numeros");
            }

            // MedicoId is nullable, so both zero and null count as missing.
            if (objeto.MedicoId == 0
                || objeto.MedicoId == null)
            {
                validationDictionary.AddError("medicoId", "Médico é obrigatório.");
            }

            // An unset DateTime is DateTime.MinValue (01/01/0001). That value is
            // what marks the exam date as missing.
            if(objeto.DataExame == default(DateTime))
            {
                validationDictionary.AddError("dataExame", "Data do exame é obrigatório.");
            }

            return validationDictionary.IsValid;
        }

        public Tuple<bool, ExameToxicologico> Create(ExameToxicologico exameToxicologico)
        {
            // Calls Validate with update false, so the id is not checked on create.
            if (!Validate(exameToxicologico, false))
            {
                return new Tuple<bool, ExameToxicologico>(false, exameToxicologico);
            }

            unitOfWork.CreateTransaction();

            try
            {
                // Passes the current highest id to AddIncrement.
                exameToxicologicoRepository.AddIncrement(exameToxicologico, exameToxicologicoRepository.Max(s => s.ExameToxicologicoId));
                unitOfWork.Save();
                unitOfWork.Commit();
                return new Tuple<bool, ExameToxicologico>(true, exameToxicologico);
            }
            catch (Exception)
            {
                unitOfWork.Rollback();
                return new Tuple<bool, ExameToxicologico>(false, exameToxicologico);
            }
        }

        /// <summary>
        /// Soft delete: the row stays and only DataExclusão is set to the current local time.
        /// </summary>
        public void Delete(int id)
        {
            try
            {
                unitOfWork.CreateTransaction();
                var obj = exameToxicologicoRepository.Get(w => w.ExameToxicologicoId == id, false);
                obj.DataExclusão = DateTime.Now;
                exameToxicologicoRepository.Update(obj);
                unitOfWork.Save();
                unitOfWork.Commit();
            }
            catch (Exception)
            {
                unitOfWork.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Builds one predicate by joining filters with "AND", then uses it for both the page query
        /// and the total count so TotalCount matches the filtered set.
        /// </summary>
        public GetExameToxicologicoDTO Get(ExameToxicologicoDTO pesquisaExameToxicologico, bool? incluiDemitido, int? page, int? pageSize, string typeSort = "asc", string sort = "")
        {
            Expression<Func<ExameToxicologico, bool>> expExameToxicologico = null;

            // Holds for any real worker id, so it adds no restriction and gives the combined
            // expression a starting predicate.
            Expression<Func<ExameToxicologico, bool>> exp = model => model.TrabalhadorId >= -1;
            expExameToxicologico = ExpressionExtension<ExameToxicologico>.AppendExpression(expExameToxicologico, exp, "AND");

            // Hides records removed by Delete.
            exp = model => model.DataExclusão == null;
            expExameToxicologico = ExpressionExtension<ExameToxicologico>.AppendExpression(expExameToxicologico, exp, "AND");

            // Only an explicit false drops workers with any Demitidos entry; null and true both
            // keep them.
            if(incluiDemitido == false)
            {
                exp = model => model.Trabalhador.Demitidos.Count == 0;
                expExameToxicologico = ExpressionExtension<ExameToxicologico>.AppendExpression(expExameToxicologico, exp, "AND");
            }
            if(expExameToxicologico != null)
            {
                // Zero or negative ids and an empty name or default date in the search DTO mean
                // "no filter" for that field.
                if(pesquisaExameToxicologico.EmpresaId > 0)
                {
                    exp = model => model.Trabalhador.EmpresaId == pesquisaExameToxicologico.EmpresaId;
                    expExameToxicologico = ExpressionExtension<ExameToxicologico>.AppendExpression(expExameToxicologico, exp, "AND");
                }
                if(pesquisaExameToxicologico.TrabalhadorId > 0)
                {
                    exp = model => model.TrabalhadorId == pesquisaExameToxicologico.TrabalhadorId;
                    expExameToxicologico = ExpressionExtension<ExameToxicologico>.AppendExpression(expExameToxicologico, exp, "AND");
                }
                if (!String.IsNullOrEmpty(pesquisaExameToxicologico.NomeTrabalhador))
                {
                    // Upper-casing both sides makes the name match case-insensitive, e.g. "silva"
                    // finds "Silva".
                    exp = model => model.Trabalhador.Nome.ToUpper().Contains(pesquisaExameToxicologico.NomeTrabalhador.ToUpper());
                    expExameToxicologico = ExpressionExtension<ExameToxicologico>.AppendExpression(expExameToxicologico, exp, "AND");
                }
                if(pesquisaExameToxicologico.DataExame != default(DateTime))
                {
                    exp = model => model.DataExame == pesquisaExameToxicologico.DataExame;
                    expExameToxicologico = ExpressionExtension<ExameToxicologico>.AppendExpression(expExameToxicologico, exp, "AND");
                }
            }


            // If either value is missing, both are reset, so page 3 with no size becomes page 0
            // with size 10.
            if (page == null || pageSize == null)
            {
                page = 0;
                pageSize = 10;
            }
            // page is zero-based: page 2 with pageSize 10 skips 20 rows and takes 10, and the sort
            // text becomes e.g. "Nome desc".
            var data = exameToxicologicoRepository.Get2(expExameToxicologico, s => new ExameToxicologicoDTO
            {
                ExameToxicologicoId = s.ExameToxicologicoId,
                EmpresaId = s.Trabalhador.EmpresaId,
                FuncionarioId = s.Trabalhador.FuncionarioId,
                SocioId = s.Trabalhador.SocioId,
                TrabalhadorId = s.TrabalhadorId,
                DataExame = s.DataExame,
                NomeTrabalhador = s.Trabalhador.Nome,
                DataDemissao = s.Trabalhador.Demitidos.Select(s => s.DataDemissao).First(),
                TipoTrabalhador = s.Trabalhador.Tipo,
                Empresa = s.Trabalhador.Empresa.Nome,
            },
            string.IsNullOrEmpty(sort) ? "" : sort + " " + typeSort,
            pageSize.Value,
            page.Value * pageSize.Value, i => i.Include(t => t.Trabalhador).ThenInclude(m => m.Demitidos).Include(e => e.Trabalhador.Empresa));

            var totalCount = exameToxicologicoRepository.Count(expExameToxicologico);

            // TotalPages rounds up. For example, 25 records with a page size of 10
            // gives 3.
            return new GetExameToxicologicoDTO
            {
                PageIndex = page.Value,
                PageSize = pageSize.Value,
                TotalCount = totalCount,
                TotalPages = pageSize.Value > 0 ? (totalCount + pageSize.Value - 1) / pageSize.Value : 0,
                Items = data.ToList()
            };
        }
        /// <summary>
        /// Loads the worker and doctor with the record; returns null when no id matches, and does
        /// not filter out soft-deleted records.
        /// </summary>
        public ExameToxicologico GetById(int id)
        {
            return exameToxicologicoRepository.GetAll(w => w.ExameToxicologicoId == id, null,
                i => i.Include(t => t.Trabalhador)
                .Include(m => m.Medico)
            ).FirstOrDefault();
        }

        /// <summary>
        /// Returns the highest existing id plus one, e.g. 41 gives 42; nothing is reserved, so the
        /// id can be taken before Create runs.
        /// </summary>
        public int NewId()
        {
            return exameToxicologicoRepository.Max(m => m.ExameToxicologicoId) + 1;
        }

        public Tuple<bool, ExameToxicologico> Update(ExameToxicologico exameToxicologico)
        {
            // Runs with update true, so a zero or unknown id is rejected before any write.
            if (!Validate(exameToxicologico, true))
            {
                return new Tuple<bool, ExameToxicologico>(false, exameToxicologico);
            }

            try
            {
                unitOfWork.CreateTransaction();
                exameToxicologicoRepository.Update(exameToxicologico);
                unitOfWork.Save();
                unitOfWork.Commit();
                return new Tuple<bool, ExameToxicologico>(true, exameToxicologico);
            }
            catch (Exception)
            {
                unitOfWork.Rollback();
                return new Tuple<bool, ExameToxicologico>(false, exameToxicologico);
            }
        }
        /// <summary>
        /// Returns the same dictionary Validate filled, so it is read after Create or Update on
        /// this instance.
        /// </summary>
        public IValidationDictionary GetErrors()
        {
            return validationDictionary;
        }
    }
}
