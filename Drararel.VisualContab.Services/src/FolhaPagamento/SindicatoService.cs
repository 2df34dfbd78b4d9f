/*
 * Stores, queries and prints Sindicato records through a generic repository and a unit of work.
 * Create and Update validate first, through checks that include CNPJ validity via Validacao, and
 * then write inside a transaction that is rolled back on any exception. Get filters by id, by a
 * case-insensitive name fragment and by CNPJ prefix. It returns one sorted page projected to
 * SindicatoDTO, with a formatted address and a nature label, and writes diagnostic lines to the
 * console. Report turns such a page into a PDF by filling the Sindicato.frx FastReport template.
 */
using System;
using System.Data;
using Drararel.Framework.Core.Convert;
using System.Linq;
using System.Linq.Expressions;
using System.IO;
using System.Collections.Generic;
using Drararel.Framework.Core.Extensions;
using Drararel.Framework.Core.Utils;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.Service.Validate;
using Drararel.VisualContab.Services.Base;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;
using FastReport.Web;
using Drararel.VisualContab.Api.Reports;
using Drararel.VisualContab.Services.FolhaPagamento.Relatorio;
using FastReport.Export.PdfSimple;

namespace Drararel.VisualContab.Services.FolhaPagamento
{
    public class SindicatoService : IBaseService<Sindicato, GetSindicatoResponseDTO>
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IBaseRepository<Sindicato> repository;
        /// <summary>
        /// It collects errors from every Validate call and is handed out unchanged by GetErrors.
        /// </summary>
        private readonly IValidationDictionary validationDictionary;

        public SindicatoService(IUnitOfWork unitOfWork, IBaseRepository<Sindicato> repository, IValidationDictionary validationDictionary)
        {
            this.unitOfWork = unitOfWork;
            this.repository = repository;
            this.validationDictionary = validationDictionary;
        }

        /// <summary>
        /// Update mode adds the id checks; a zero id skips the existence lookup. Every other check
        /// runs in both modes and errors accumulate.
        /// </summary>
        public bool Validate(Sindicato objeto, bool update)
        {
            if (update)
            {
                if (objeto.SindicatoId == 0)
                {
                    validationDictionary.AddError("sindicatoId", "SindicatoId é obrigatório.");
                }
                else if (repository.GetAll(w => w.SindicatoId == objeto.SindicatoId).FirstOrDefault() == null)
                {
                    validationDictionary.AddError("sindicatoId", "SindicatoId não encontrado.");
                }
            }

            // An empty CNPJ gets only the "deve conter um valor" error; the validity check runs
            // only on non-empty input, so at most one cnpj error is added.
            if (string.IsNullOrEmpty(objeto.CNPJ))
            {
                validationDictionary.AddError("cnpj", "CNPJ deve conter um valor");
            }
            else if (!Validacao.ValidarCnpj(objeto.CNPJ))
            {
                validationDictionary.AddError("cnpj", "CNPJ inválido");
            }
            // Patronal must be chosen. Get later maps 1 to "Patronal" and any other value to
            // "Empregados".
            if (objeto.Patronal == null)
            {
                validationDictionary.AddError("patronal", "Natureza do sindicato deve ser selecionada");
            }

            if (string.IsNullOrEmpty(objeto.Nome))
            {
                validationDictionary.AddError("nome", "Nome deve ser preenchido");
            }

            if (string.IsNullOrEmpty(objeto.Cep))
            {
                validationDictionary.AddError("Cep", "cep deve ser preenchido");
            }

            return validationDictionary.IsValid;
        }
        
        public Tuple<bool, Sindicato> Create(Sindicato sindicato)
        {
            if (!Validate(sindicato, false))
            {
                return new Tuple<bool, Sindicato>(false, sindicato);
            }

            // The transaction opens after validation and outside the try, so only the work after
            // it is guarded by Rollback.
            unitOfWork.CreateTransaction();

            try
            {
                var key = repository.Max(s => s.SindicatoId);

                repository.AddIncrement(sindicato, key);

                unitOfWork.Save();

                unitOfWork.Commit();

                return new Tuple<bool, Sindicato>(true, sindicato);
            }
            catch (Exception)
            {
                unitOfWork.Rollback();

                return new Tuple<bool, Sindicato>(false, sindicato);
            }
        }

        /// <summary>
        /// After rolling back, Delete rethrows, unlike Create and Update, which return false.
        /// </summary>
        public void Delete(int id)
        {
            try
            {
                // The lookup runs before the transaction opens. If it throws, the catch still
                // calls Rollback and then rethrows.
                var model = repository.Get(w => w.SindicatoId == id);
                unitOfWork.CreateTransaction();

                repository.Delete(model);

                unitOfWork.Save();

                unitOfWork.Commit();
            }
            catch (Exception)
            {
                unitOfWork.Rollback();

                throw;
            }
        }

        public GetSindicatoResponseDTO Get(Sindicato pesquisaSindicato, int? page, int? pageSize, string typeSort = "asc", string sort = "", bool incluiDemitidos = false)
        {
            Console.WriteLine($"Parametros recebidos no serviço - SindicatoId: {pesquisaSindicato.SindicatoId}, Nome: {pesquisaSindicato.Nome}, CNPJ: {pesquisaSindicato.CNPJ}");

            //Montar Predicate do Expression - Essa parte vai jogar para o cliente SQLServer que faz a consulta.
            Expression<Func<Sindicato, bool>> predicate = null;
            // The seed condition keeps ids of zero or below out of every page and every count, and
            // makes the predicate non-null for the appends below.
            predicate = ExpressionExtension<Sindicato>.AppendExpression(predicate, model => model.SindicatoId > 0, "AND");

            if (pesquisaSindicato.SindicatoId > 0)
            {
                predicate = ExpressionExtension<Sindicato>.AppendExpression(predicate, model => model.SindicatoId == pesquisaSindicato.SindicatoId, "AND");
            }

            if (!string.IsNullOrEmpty(pesquisaSindicato.Nome))
            {
                // Both sides are uppercased, so a search for "sind" matches a Nome containing
                // "SINDICATO".
                predicate = ExpressionExtension<Sindicato>.AppendExpression(predicate, model => model.Nome.ToUpper().Contains(pesquisaSindicato.Nome.ToUpper()), "AND");
            }

            if (!string.IsNullOrEmpty(pesquisaSindicato.CNPJ))
            {
                // A prefix match: a search value "12.3" matches every CNPJ stored with that
                // beginning.
                predicate = ExpressionExtension<Sindicato>.AppendExpression(predicate, model => model.CNPJ.StartsWith(pesquisaSindicato.CNPJ), "AND");
            }

            // If either paging argument is null, both reset to page 0 and size 10.
            if (page == null || pageSize == null)
            {
                page = 0;
                pageSize = 10;
            }

            // Log para verificar a construção da consulta
            Console.WriteLine($"Construindo consulta - Page: {page}, PageSize: {pageSize}, Sort: {sort}, TypeSort: {typeSort}");

            // Endereco joins street, number, complement, district and the related Municipio's Nome
            // and UF into one string. An empty sort passes an empty order string, unlike
            // ParticularidadeService, which falls back to the id. Skip is page times pageSize.
            var query = repository.Get2(predicate, s => new SindicatoDTO
            {
                SindicatoId = s.SindicatoId,
                Nome = s.Nome,
                Cnpj = s.CNPJ,
                CodigoEntidade = s.CodigoEntidade,
                Contato = s.Contato,
                Email = s.Email,
                Endereco = $"{s.Endereco}, {s.Numero} {s.Complemento} - {s.Bairro}  {s.Municipio.Nome}-{s.Municipio.UF}",
                Fone = s.Fone,
                Natureza = s.Patronal == 1 ? "Patronal" : "Empregados"
            }, string.IsNullOrEmpty(sort) ? "" : sort + " " + typeSort, pageSize.Value, page.Value * pageSize.Value);

            var comandos = query.ToList();

            Console.WriteLine($"Resultados encontrados: {comandos.Count}");

            // The total counts every match for the same predicate, independent of the page, so
            // TotalPages = ceil(total / pageSize), and 11 matches with size 10 gives 2.
            int results = repository.Count(predicate);

            return new GetSindicatoResponseDTO
            {
                PageIndex = page.Value,
                PageSize = pageSize.Value,
                TotalCount = results,
                TotalPages = (int)Math.Ceiling((double)results / pageSize.Value),
                Items = comandos.ToList()
            };
        }


        /// <summary>
        /// The items become one DataTable named "Sindicato" inside a DataSet registered with the
        /// report. The template is loaded from the folder RelatorioUtils locates, and Prepare must
        /// run before the PDF export writes into the stream.
        /// </summary>
        public MemoryStream Report(GetSindicatoResponseDTO data)
        {
            var report = "Sindicato";

            var dt = data.Items.ToList().ToDataTable("Sindicato");

            DataSet dataset = new DataSet();
            dataset.Tables.AddRange(new DataTable[] { dt });

            var viewModel = new VisualizarRelatorioViewModel
            {
                WebReport = new WebReport()
            };

            var pasta = RelatorioUtils.FindReportsFolder($"{report}.frx");
            viewModel.WebReport.Report.Load(Path.Combine(pasta, $"{report}.frx"));
            viewModel.WebReport.Report.RegisterData(dataset);
            viewModel.WebReport.Report.Prepare();

            var stream = new MemoryStream();

            var engine = new PDFSimpleExport();
            engine.Export(viewModel.WebReport.Report, stream);
            stream.Flush();

            return stream;
        }

        public Sindicato GetById(int id)
        {
            // The extra SindicatoId > 0 condition means ids of zero or less never match.
            return repository.Get(w => w.SindicatoId > 0 && w.SindicatoId == id, true);
        }

        public IValidationDictionary GetErrors()
        {
            return validationDictionary;
        }

        public int NewId()
        {
            // The next id is the highest stored SindicatoId plus one, so 7 gives 8.
            return repository.Max(m => m.SindicatoId) + 1;
        }

        public Tuple<bool, Sindicato> Update(Sindicato sindicato)
        {
            // Update mode makes Validate also confirm that the id exists before any transaction
            // starts.
            if (!Validate(sindicato, true))
            {
                return new Tuple<bool, Sindicato>(false, sindicato);
            }
            
            try
            {
                unitOfWork.CreateTransaction();
                
                repository.Update(sindicato);
                
                unitOfWork.Save();
                
                unitOfWork.Commit();
                

                return new Tuple<bool, Sindicato>(true, sindicato);
            }
            catch (Exception)
            {
                // Any failure is rolled back and reported as false without rethrowing.
                unitOfWork.Rollback();

                return new Tuple<bool, Sindicato>(false, sindicato);
            }
        }

        public GetSindicatoResponseDTO Get(Sindicato pesquisaObj, bool incluiDemitidos, int? page, int? pageSize, string typeSort = "asc", string sort = "")
        {
            // Always throws NotSupportedException.
            throw new NotSupportedException();
        }
    }
}
