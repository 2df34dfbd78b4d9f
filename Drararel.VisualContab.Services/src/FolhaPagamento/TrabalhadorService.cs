/*
 * Validates, creates, updates, deletes, lists and loads worker records (Trabalhador) of two kinds,
 * Tipo "F" and Tipo "S", and stores or returns each worker's photo. Create and Update first run
 * Validate, which writes any errors into the injected validation dictionary, and callers read
 * those errors back through GetErrors. This class never clears that dictionary. Writes follow one
 * order on the unit of work: open a transaction, change the repository, Save, then Commit, with
 * Rollback when an exception is caught. Get builds a filter expression piece by piece and returns
 * one page of summaries, while GetById loads a single record with its Demissao and Demitidos
 * relations.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using Drararel.Framework.Core.Extensions;
using Drararel.Framework.Core.Utils;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.Service.Validate;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;

namespace Drararel.VisualContab.Services.FolhaPagamento
{
    /// <summary>
    /// Holds no state beyond the four injected dependencies, so validation results are the only
    /// thing that builds up across calls.
    /// </summary>
    public class TrabalhadorService : ITrabalhadorService
    {
        /// <summary>
        /// Sets the transaction boundary for Create, Update and Delete; UpdateImagem calls only
        /// Save on it.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;
        private readonly IBaseRepository<Trabalhador> repository;
        /// <summary>
        /// Error sink shared by every call: Validate only adds entries and then reads IsValid, and
        /// nothing in this class removes them.
        /// </summary>
        private readonly IValidationDictionary validationDictionary;

        /// <summary>
        /// Read only during validation of AdmissaoId 6, to fetch the Cnpj of the worker's own
        /// company.
        /// </summary>
        private readonly IBaseRepository<DomainModel.Geral.Empresa> empresaRepository;
       
        public TrabalhadorService(IUnitOfWork unitOfWork, IBaseRepository<Trabalhador> repository, IValidationDictionary validationDictionary, IBaseRepository<DomainModel.Geral.Empresa> empresaRepository)
        {
            this.unitOfWork = unitOfWork;
            this.repository = repository;
            this.validationDictionary = validationDictionary;
            this.empresaRepository = empresaRepository;
        }
        /// <summary>
        /// Checks a worker against rules chosen by Tipo and returns the dictionary's IsValid. With
        /// update true it first requires a stored row with the same TrabalhadorIdBanco and forbids
        /// changing Tipo. A few checks apply to every Tipo; "F" and "S" each add their own block,
        /// and any other Tipo gets only the common checks. The "F" block can also clear DataOpcao
        /// and CTPS on the object passed in, so the caller sees those changes afterwards.
        /// </summary>
        public bool Validate(Trabalhador objeto, bool update)
        {

            // Date bounds for the checks below: birth dates may run from 1900-01-01 up to the
            // current local time, and admission dates must fall strictly after 1900-01-01.
            DateTime dataMinima = new DateTime(1900, 1, 1);
            DateTime dataAtual = DateTime.Now;
            if (update)
            {
                // An id of 0 means none was supplied, so the update cannot be matched to a stored
                // row.
                if (objeto.TrabalhadorIdBanco==0)
                {
                    this.validationDictionary.AddError("trabalhadorId", "TrabalhadorId é obrigatório.");
                }
                else
                {
                    // Loads the stored row only to compare its Tipo with the incoming one, so an
                    // existing worker cannot switch between kinds.
                    var TrabalhadorIdAntigo = repository.GetAll(w => w.TrabalhadorIdBanco == objeto.TrabalhadorIdBanco).FirstOrDefault();
                    if (TrabalhadorIdAntigo==null)
                    {
                        this.validationDictionary.AddError("trabalhadorId", "TrabalhadorId não encontrado.");
                    }
                    else if (objeto.Tipo!= TrabalhadorIdAntigo.Tipo)
                    {
                        this.validationDictionary.AddError("trabalhadorId", "não é possivel alterar o tipo do trabalhador.");
                    }
                }
                
            }
            

            // These first three checks run for every Tipo, before the Tipo-specific blocks.
            if (objeto.EmpresaId == 0)
            {
                this.validationDictionary.AddError("empresaId", "empresa é obrigatório.");
            }
            if (string.IsNullOrEmpty(objeto.Nome))
            {
                this.validationDictionary.AddError("nome", "Nome deve conter um valor");
            }
            // The municipality of birth is required only when PaisNascimentoId equals 1058; for
            // that field, null and 0 both count as not informed.
            if (objeto.PaisNascimentoId == 1058 && (objeto.LocalNascimentoId == 0 || objeto.LocalNascimentoId == null))
            {
                this.validationDictionary.AddError("localNascimentoId", "Informe o município de nascimento ");
            }

            // Checks for Tipo "F". Most nullable id fields count as missing when they are either
            // null or 0.
            if (objeto.Tipo == "F")
            {
                if (objeto.EmpresaId == 0)
                {
                    this.validationDictionary.AddError("empresaId", "empresa é obrigatório.");
                }
                if (string.IsNullOrEmpty(objeto.Nome))
                {
                    this.validationDictionary.AddError("nome", "Nome deve conter um valor");
                }
                if (objeto.MunicipioId == 0)
                {
                    this.validationDictionary.AddError("municipioId", "municipio é obrigatório.");
                }
                if (objeto.SexoId == 0 || objeto.SexoId == null)
                { 
                    this.validationDictionary.AddError("sexoId", "sexo é obrigatório.");
                }
                if (objeto.RacaId == 0 || objeto.RacaId == null)
                {
                    this.validationDictionary.AddError("racaId", "raça é obrigatório.");
                }
                // A null or default birth date counts as missing. Otherwise it must lie between
                // 1900-01-01 and now, so 1899-12-31 fails and 1900-01-01 passes.
                if (objeto.DataNascimento == null || objeto.DataNascimento == DateTime.MinValue)
                {
                    this.validationDictionary.AddError("dataNascimento", "Data de nascimento é obrigatória.");
                }
                else if (objeto.DataNascimento < dataMinima || objeto.DataNascimento > dataAtual)
                {
                    this.validationDictionary.AddError("dataNascimento", "Data de nascimento inválida. Deve ser entre 1900 e a data atual.");
                } 
                if (objeto.PaisNascimentoId == 0 || objeto.PaisNascimentoId ==null)
                {
                    this.validationDictionary.AddError("paisNascimentoId", "nacionalidade é obrigatoria");
                }
                if (objeto.EstadoCivilId == 0 || objeto.EstadoCivilId == null)
                {
                    this.validationDictionary.AddError("estadoCivilId", "Informe o Estado Civil");
                }
                if (objeto.InstrucaoId == 0 || objeto.InstrucaoId == null)
                {
                    this.validationDictionary.AddError("instrucaoId", "instrução é obrigatório.");
                }

                // For categories in this list the FGTS option date is cleared and not checked.
                // CTPS is also cleared unless the category is 20, 26 or 98: category 12 clears
                // both fields, while 20 clears only DataOpcao. Any other category, null included,
                // falls through to the DataOpcao checks.
                List <int> antigos = new List<int>() { 12 , 19, 20,21, 26, 98};
                if (objeto.CategoriaId !=null && antigos.Contains((int)objeto.CategoriaId))
                {
                    objeto.DataOpcao = null;
                    List<int> listaTipoNumVar = new List<int>();
                    listaTipoNumVar.Add(20);
                    listaTipoNumVar.Add(26);
                    listaTipoNumVar.Add(98);
                    if (!listaTipoNumVar.Contains((int)objeto.CategoriaId))
                    {
                        objeto.CTPS = null;
                    }
                }
                else if (objeto.DataOpcao==null||objeto.DataOpcao.Value.Year < 1900  )
                {
                    this.validationDictionary.AddError("dataOpcao", "Data de opção é obrigatória.Deve ser entre 1900 e a data atual.");
                }
                else if (objeto.DataOpcao < objeto.DataAdmissao)
                {
                    this.validationDictionary.AddError("dataOpcao", "Data de opção do FGTS não pode ser menor que a data de admissão.");
                }
               
                if (objeto.AdmissaoId == 0 || objeto.AdmissaoId == null)
                {
                    this.validationDictionary.AddError("admissaoId", "admissão é obrigatório.");
                }
                if (objeto.VinculoId == 0 || objeto.VinculoId == null)
                {
                    this.validationDictionary.AddError("vinculoId", "vinculo é obrigatório.");
                }
                if (objeto.CategoriaId == 0 || objeto.CategoriaId == null)
                {
                    this.validationDictionary.AddError("categoriaId", "categoria é obrigatório.");
                }
                if (objeto.CategoriaESocialId == 0 || objeto.CategoriaESocialId == null)
                {
                    this.validationDictionary.AddError("categoriaESocialId", "categoria ESocial é obrigatório.");
                }
                // Categories in this list are rejected for Tipo "F". A null CategoriaId becomes 0
                // through GetValueOrDefault, which is not in the list, so a null is reported only
                // by the required-field check above.
                List<int> casasLucrativas = new List<int>() { 5,11,13,14,15,16,17,18,22,23,24,25,97};
                if (casasLucrativas.Contains(objeto.CategoriaId.GetValueOrDefault()))
                {
                    this.validationDictionary.AddError("categoriaId", "A categoria informada é incompatível para funcionários.");
                }
                if (objeto.DepartamentoId == 0 || objeto.DepartamentoId == null)
                {
                    this.validationDictionary.AddError("departamentoId", "departamento é obrigatório.");
                }
                
                // The admission date must be after 1900-01-01 and not in the future. Here the
                // boundary itself fails (<=), unlike the birth date check, which accepts
                // 1900-01-01.
                if (objeto.DataAdmissao == null || objeto.DataAdmissao <= dataMinima || objeto.DataAdmissao > dataAtual)
                {
                    this.validationDictionary.AddError("dataAdmissao", "Data de admissão é obrigatória. Deve ser entre 1900 e a data atual.");
                }
                if (objeto.SindicatoId == 0 || objeto.SindicatoId == null)
                {
                    this.validationDictionary.AddError("sindicatoId", "sindicato é obrigatório.");
                }
                // AdmissaoId 6 requires a transfer date and the previous employer's document
                // number.
                if (objeto.AdmissaoId == 6)
                {
                    if (objeto.DataTransferencia == null || objeto.DataTransferencia== DateTime.MinValue)
                    {
                        this.validationDictionary.AddError("dataTransferencia", "Informe a data de transferência!");
                    }
                    if (string.IsNullOrEmpty(objeto.CnpjEmpregoAnterior))
                    {
                        this.validationDictionary.AddError("cnpjEmpregoAnterior", "Informe o CNPJ do emprego anterior!");
                    }
                    else
                    {
                        var teste = false;
                        // TipoInscricaoEmpregoAnterior picks the check: 1 validates the value as a
                        // CNPJ and 3 as a CPF. Any other value leaves teste false, so the document
                        // is accepted without a format check.
                        if (objeto.TipoInscricaoEmpregoAnterior == 1)
                        {
                            teste = !Validacao.ValidarCnpj(objeto.CnpjEmpregoAnterior);
                        }
                        else if (objeto.TipoInscricaoEmpregoAnterior == 3)
                        {
                            teste = !Validacao.ValidarCpf(objeto.CnpjEmpregoAnterior);
                        }

                        if (teste)
                        {
                            this.validationDictionary.AddError("cnpjEmpregoAnterior", "CNPJ/CPF inválido!");
                        }
                    }
 
                }
                // Foreign-resident fields are required whenever NacionalidadeId differs from 1058.
                // A null NacionalidadeId also triggers them, because null != 1058 is true.
                if (objeto.NacionalidadeId != 1058)
                {
                    if (objeto.TempoResidenciaEstrangeiro == null || objeto.TempoResidenciaEstrangeiro == 0)
                    {
                        this.validationDictionary.AddError("tempoResidenciaEstrangeiro", "Informe o tempo de residencia do estrangeiro!.");
                    }
                    if (objeto.CondicaoIngresso == null || objeto.CondicaoIngresso == 0)
                    {
                        this.validationDictionary.AddError("condicaoIngresso", "Informe a condição de ingresso do estrangeiro!");
                    }
               
                }
                // CategoriaESocialId 106 requires all four temporary-work fields.
                if (objeto.CategoriaESocialId == 106)
                {
                    if(objeto.HipoteseLegalTrabalhoTemporario == null || objeto.HipoteseLegalTrabalhoTemporario == 0)
                    {
                        this.validationDictionary.AddError("hipoteseLegalTrabalhoTemporario", "Informe a hipótese legal para a contratação do trabalho temporário.");
                    }
                    if(objeto.TipoTrabalhoTemporario == null || objeto.TipoTrabalhoTemporario == 0)
                    {
                        this.validationDictionary.AddError("tipoTrabalhoTemporario", "Informe o tipo de inclusão de contrato.");
                    }
                    if (string.IsNullOrEmpty(objeto.JustificativaTrabalhoTemporario))
                    { 
                        this.validationDictionary.AddError("justificativaTrabalhoTemporario", "Informe a justificativa para a contratação do trabalho temporário!.");
                    }
                    if (string.IsNullOrEmpty(objeto.CnpjEmpresaTrabalhoTemporario))
                    {
                        this.validationDictionary.AddError("cnpjEmpresaTrabalhoTemporario", "Informe o CNPJ/CPF da empresa em que o trabalho temporário será alocado!.");
                    }
                }

                // This is lifted addition: if either day count is null, somaDias is null and null
                // > 90 is false, so no error is added. For example, 45 + 45 = 90 passes, while 60
                // + 31 = 91 fails and flags both fields.
                int? somaDias = objeto.DiasExperiencia + objeto.DiasProrrogacao;
                if (somaDias > 90)
                {
                    this.validationDictionary.AddError("diasProrrogacao", "O Contrato de Experiência + Prorrogação excede 90 dias!");
                    this.validationDictionary.AddError("diasExperiencia", "O Contrato de Experiência + Prorrogação excede 90 dias!");
                }
                // The CNH dates are compared only when both are present; equal dates pass.
                if (objeto.CnhDataValidade != null && objeto.CnhDataExpedicao != null &&  objeto.CnhDataValidade < objeto.CnhDataExpedicao)
                {
                    this.validationDictionary.AddError("cnhDataValidade", "Data de validade da CNH é menor que a data de expedição da CNH");
                    this.validationDictionary.AddError("cnhDataExpedicao", "Data de validade da CNH é menor que a data de expedição da CNH");
                }
                if(string.IsNullOrEmpty(objeto.MatriculaESocial))
                {
                    this.validationDictionary.AddError("matriculaESocial", "Matrícula do eSocial não foi informada.");

                }
                // For CategoriaESocialId 103, an IndicativoModalidadeAprendiz of 1 requires the
                // qualifying entity's CNPJ. Any other value, including null or 0, requires the
                // establishment type and inscription instead, so a missing indicator can produce
                // up to three errors.
                if(objeto.CategoriaESocialId == 103)
                {
                    if(objeto.IndicativoModalidadeAprendiz == null || objeto.IndicativoModalidadeAprendiz == 0)
                    {
                        this.validationDictionary.AddError("indicativoModalidadeAprendiz", "Informe o indicativo de modalidade de contratação do aprendiz.");
                    }
                    if(objeto.IndicativoModalidadeAprendiz == 1)
                    {
                        if (string.IsNullOrEmpty(objeto.CnpjEntidadeQualificadora))
                        {
                            this.validationDictionary.AddError("cnpjEntidadeQualificadora", "Informe o CNPJ da Entidade Qualificadora do aprendiz!.");
                        }
                    }
                    else
                    {
                        if(objeto.TipoInscricaoEstabEfetivada == null || objeto.TipoInscricaoEstabEfetivada == 0)
                        {
                            this.validationDictionary.AddError("tipoInscricaoEstabEfetivada", "Informe o tipo de Inscrição do estabelecimento para o qual a contratação do aprendiz foi efetivada!.");
                        }
                        if (string.IsNullOrEmpty(objeto.InscricaoEstabEfetivada))
                        {
                            this.validationDictionary.AddError("inscricaoEstabEfetivada", "Informe a inscrição do estabelecimento para o qual a contratação do aprendiz foi efetivada");
                        }
                    }
                }
                // TipoContrato 2 requires an end date, and TipoContrato 3 requires a description
                // of what the contract is for.
                if((objeto.DataTerminoContrato == null) && (objeto.TipoContrato == 2))
                {
                    this.validationDictionary.AddError("dataTerminoContrato", "Informe a data de término do contrato");

                }
                if(string.IsNullOrEmpty(objeto.ObjetoContratacao) && (objeto.TipoContrato == 3))
                {
                    this.validationDictionary.AddError("objetoContratacao", "Descreva o objeto determinante para a contratação por prazo determinado");

                }

                // Fetches only the Cnpj of the worker's own company. When a previous-employer
                // matricula is given, an error is recorded if CnpjEmpregoAnterior equals that
                // Cnpj.
                if(objeto.AdmissaoId == 6)
                {
                    var empregoAnterior = empresaRepository.Get(w => w.EmpresaId == objeto.EmpresaId, s => new { s.Cnpj }).FirstOrDefault();
                    if (string.IsNullOrEmpty(objeto.MatriculaESocialEmpregoAnterior))
                    {
                        this.validationDictionary.AddError("matriculaESocialEmpregoAnterior", "Matrícula do eSocial do emprego anterior não foi informada!");
                    }
                    else if(objeto.CnpjEmpregoAnterior == empregoAnterior.Cnpj)
                    {
                        this.validationDictionary.AddError("matriculaESocialEmpregoAnterior", "Matrícula do eSocial do emprego anterior deve ser diferente!");
                    }
                }


                // Checks for a duplicate CPF within the same company. The worker's own row is
                // excluded by TrabalhadorIdBanco, so an update does not match itself; on create,
                // the id is compared exactly as it was passed in.
                if (repository.Get(w => w.EmpresaId == objeto.EmpresaId && w.CPF == objeto.CPF && w.TrabalhadorIdBanco != objeto.TrabalhadorIdBanco, false) != null) {
                    this.validationDictionary.AddError("cpf", "já existe funcionário com este cpf ");
                }
            }
            // Checks for Tipo "S". Here DataOpcao is required unless CategoriaESocialId is 721 or
            // CategoriaId is 5, and it is not compared with the admission date.
            if (objeto.Tipo == "S")
            {
               
                // DemissaoId 99 is rejected whether or not a DataDemissao is set.
                if (objeto.DemissaoId == 99)
                {
                    this.validationDictionary.AddError("demissaoId", "Causa de afastamento inválida!");
                }

                if (objeto.DataNascimento == null || objeto.DataNascimento == DateTime.MinValue)
                {
                    this.validationDictionary.AddError("dataNascimento", "Data de nascimento é obrigatória.");
                }
                else if (objeto.DataNascimento < dataMinima || objeto.DataNascimento > dataAtual)
                {
                    this.validationDictionary.AddError("dataNascimento", "Data de nascimento inválida. Deve ser entre 1900 e a data atual.");
                }



                if (objeto.MunicipioId == 0)
                {
                    this.validationDictionary.AddError("municipioId", "municipio é obrigatório.");
                }
                if (objeto.CategoriaId == 0 || objeto.CategoriaId == null)
                {
                    this.validationDictionary.AddError("categoriaId", "categoria é obrigatório.");
                }
                if (objeto.DepartamentoId == 0 || objeto.DepartamentoId == null)
                {
                    this.validationDictionary.AddError("departamentoId", "departamento é obrigatório.");
                }
                if (objeto.FuncaoId == null || objeto.FuncaoId == 0)
                {
                    this.validationDictionary.AddError("funcaoId","informe a função");
                }
                if (objeto.OcorrenciaId == 0 || objeto.OcorrenciaId == null)
                {
                    this.validationDictionary.AddError("ocorrenciaId", "ocorrencia deve ser informada");

                }
                if (objeto.DataAdmissao == null || objeto.DataAdmissao <= dataMinima || objeto.DataAdmissao > dataAtual)
                {
                    this.validationDictionary.AddError("dataAdmissao", "Data de admissão é obrigatória. Deve ser entre 1900 e a data atual.");
                }
                if((objeto.CategoriaESocialId != 721 && objeto.CategoriaId != 5) && (objeto.DataOpcao == null || objeto.DataOpcao == DateTime.MinValue) )
                {
                    this.validationDictionary.AddError("dataOpcao", "Data de opção é obrigatória.");

                }
                if (objeto.NacionalidadeId != 1058)
                {
                    if (objeto.TempoResidenciaEstrangeiro == null || objeto.TempoResidenciaEstrangeiro == 0)
                    {
                        this.validationDictionary.AddError("tempoResidenciaEstrangeiro", "Informe o tempo de residencia do estrangeiro!.");
                    }
                    if (objeto.CondicaoIngresso == null || objeto.CondicaoIngresso == 0)
                    {
                        this.validationDictionary.AddError("condicaoIngresso", "Informe a condição de ingresso do estrangeiro!");
                    }
               
                }

                // CategoriaESocialId 901 requires the internship fields. NaturezaEstagio counts as
                // missing only when null, while NivelEstagio also counts as missing at 0.
                if(objeto.CategoriaESocialId == 901)
                {
                    if(objeto.NaturezaEstagio == null)
                    {
                        this.validationDictionary.AddError("naturezaEstagio", "Natureza do estagio é obrigatória.");
                    }
                    if(objeto.NivelEstagio == null || objeto.NivelEstagio == 0)
                    {
                        this.validationDictionary.AddError("nivelEstagio", "nivel do estagio é obrigatorio.");
                    }
                    if (string.IsNullOrEmpty(objeto.InstituicaoEnsino))
                    {
                        this.validationDictionary.AddError("instituicaoEnsino", " instituição de ensino deve ser preenchida");

                    }
                    if(objeto.DataTerminoEstagio == null || objeto.DataTerminoEstagio == DateTime.MinValue)
                    {
                        this.validationDictionary.AddError("dataTerminoEstagio", "Data de término do estágio deve ser informada.");

                    }
                    if(string.IsNullOrEmpty(objeto.CnpjInstituicaoEnsino))
                    {
                        this.validationDictionary.AddError("cnpjInstituicaoEnsino", "Informe o CNPJ da instituição de ensino.");
                    }
                }
                // DemissaoId 3, 10 or 11 is rejected only when a DataDemissao is also set.
                if (objeto.DataDemissao != null && (objeto.DemissaoId == 3 || objeto.DemissaoId == 10 || objeto.DemissaoId == 11))
                {
                    this.validationDictionary.AddError("demissaoId", "Causa do afastamento inválida!");
                }

                // Categories 5, 11 and 97 require PorcentagemCapital to be exactly 0.
                if (objeto.CategoriaId == 5 || objeto.CategoriaId == 11 || objeto.CategoriaId == 97)
                {
                    if (objeto.PorcentagemCapital != 0)
                    {
                        this.validationDictionary.AddError("porcentagemCapital", "deve ser 0 devido sua categoria");
                    }
                    
                }

                // DemissaoId 7, 8 or 9 requires the estate status. Espolio 1 also requires a valid
                // inventariante CPF. The inventariante's name is required for all three causes,
                // whatever Espolio holds.
                if(objeto.DemissaoId == 7 || objeto.DemissaoId == 8 || objeto.DemissaoId == 9)
                {
                    if(objeto.Espolio == null)
                    {
                        this.validationDictionary.AddError("espolio", "informe a situação do espólio");

                    }
                    else if (objeto.Espolio == 1)
                    {
                        if (string.IsNullOrEmpty(objeto.CpfInventariante))
                        {
                            this.validationDictionary.AddError("cpfInventariante", "Cpf deve existir");
                        }
                        else if (!Validacao.ValidarCpf(objeto.CpfInventariante))
                        {
                            this.validationDictionary.AddError("cpfInventariante", "CPF invalido");
                        }
                    }
                    
                    if(string.IsNullOrEmpty(objeto.Inventariante))
                    {
                        this.validationDictionary.AddError("inventariante", "informe o nome do inventariante");

                    }
                }
            }

            // Returns whatever the dictionary reports; this method records errors but never
            // removes them.
            return this.validationDictionary.IsValid;
        }


        /// <summary>
        /// Validates the worker as a new record, then assigns ids and saves inside a transaction.
        /// If validation fails, no transaction is opened. Any exception is rolled back and
        /// swallowed, so the caller sees only false, with no dictionary entry for the failure.
        /// </summary>
        public Tuple<bool, Trabalhador> Create(Trabalhador objeto)
        {
            if (!Validate(objeto, false))
            {
                return new Tuple<bool, Trabalhador>(false, objeto);
            }

            this.unitOfWork.CreateTransaction();

            try
            {
                // Passes the current highest TrabalhadorIdBanco across all rows to AddIncrement,
                // reading it after the transaction has been opened.
                this.repository.AddIncrement(objeto,repository.Max(s => s.TrabalhadorIdBanco));
                // FuncionarioId and SocioId are numbered per company: the company's current
                // highest value plus one, so a highest of 7 gives 8. Any Tipo other than "F" is
                // numbered as a SocioId.
                if (objeto.Tipo == "F")
                {
                    int max = repository.Max(w => w.EmpresaId == objeto.EmpresaId, s => s.FuncionarioId);
                    objeto.FuncionarioId = max + 1;
                }
                else
                {
                    int max = repository.Max(w => w.EmpresaId == objeto.EmpresaId, s => s.SocioId);
                    objeto.SocioId = max + 1;
                }

                // Save writes the changes first, then Commit ends the transaction opened above.
                this.unitOfWork.Save();
                this.unitOfWork.Commit();
                return new Tuple<bool, Trabalhador>(true, objeto);
            }
            catch (Exception)
            {
                this.unitOfWork.Rollback();
                return new Tuple<bool, Trabalhador>(false, objeto);
            }
        }

        /// <summary>
        /// Looks the row up by TrabalhadorIdBanco before opening the transaction, then deletes and
        /// commits. Unlike Create and Update, a failure is rethrown to the caller after Rollback.
        /// </summary>
        public void Delete(int id)
        {
            try
            {
                Trabalhador response = this.repository.Get(w => w.TrabalhadorIdBanco == id, false);
                this.unitOfWork.CreateTransaction();
                this.repository.Delete(response);
                this.unitOfWork.Save();
                this.unitOfWork.Commit();
            }
            catch (Exception)
            {
                this.unitOfWork.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Returns one page of worker summaries plus the total number of matches. Filters are
        /// combined with AND: EmpresaId &gt;= -1 as the base condition, then id, case-insensitive
        /// name substring and company, each added only when set (id and company above 0, name
        /// non-empty). Page numbers start at zero.
        /// </summary>
        public GetTrabalhadorResponseDTO Get(Trabalhador pesquisaTrabalhador, int? page, int? pageSize, string typeSort = "asc", string sort = "" )
        {
            Expression<Func<Trabalhador, bool>> query = null;


            // The base condition starts the chain of AND-ed filters; the optional filters below
            // are appended only if query is non-null after it.
            Expression<Func<Trabalhador, bool>> AddQuery = model => model.EmpresaId >= -1;
            query = ExpressionExtension<Trabalhador>.AppendExpression(query, AddQuery, "AND");

            if (query != null)
            {
                if ( pesquisaTrabalhador.TrabalhadorIdBanco > 0)
                {
                    AddQuery = model => model.TrabalhadorIdBanco == pesquisaTrabalhador.TrabalhadorIdBanco;
                    query = ExpressionExtension<Trabalhador>.AppendExpression(query, AddQuery, "AND");
                }
             
                if (!string.IsNullOrEmpty(pesquisaTrabalhador.Nome))
                {
                    // Upper-casing both sides makes the substring match ignore case. The lambda
                    // captures pesquisaTrabalhador, so its Nome is read when the query runs.
                    AddQuery = model => model.Nome.ToUpper().Contains(pesquisaTrabalhador.Nome.ToUpper());
                    query = ExpressionExtension<Trabalhador>.AppendExpression(query, AddQuery, "AND");

                }

                if (pesquisaTrabalhador.EmpresaId > 0)
                {
                    AddQuery = model => model.EmpresaId == pesquisaTrabalhador.EmpresaId;
                    query = ExpressionExtension<Trabalhador>.AppendExpression(query, AddQuery, "AND");
                }

            }

            // If either paging value is missing, both are reset and the first page of 10 is
            // returned, so a page given without a size is ignored.
            if (!page.HasValue || !pageSize.HasValue)
            {
                page = 0;
                pageSize = 10;
            }

            // The sort text is the column followed by the direction, so sort "Nome" with typeSort
            // "desc" gives "Nome desc"; an empty sort passes "". The skip count is page times
            // pageSize, so page 2 with size 10 skips 20 rows. Empresa is included so each summary
            // can carry the company name.
            var trabalhador = repository.Get2(query, s => new TrabalhadorDTO()
            {
                EmpresaId = s.EmpresaId,
                Cpf = s.CPF,
                Nome = s.Nome,
                NomeEmpresa = s.Empresa.Nome,
                TrabalhadorId = s.TrabalhadorIdBanco
            }, string.IsNullOrEmpty(sort) ? "" : sort + " " + typeSort, pageSize.Value, page.Value * pageSize.Value
            , i => i.Include(e => e.Empresa)).ToList();
            // Counts with the same filter but without paging, so TotalCount covers every match,
            // not just this page.
            var total = this.repository.Count(query);
            // TotalPages rounds up: 25 rows with size 10 gives 3. A page size of 0 gives 0.
            return new GetTrabalhadorResponseDTO()
            {
                PageIndex = page.Value,
                PageSize = pageSize.Value,
                TotalCount = total,
                TotalPages = pageSize.Value > 0 ? (total + pageSize.Value - 1) / pageSize.Value : 0,
                Items = trabalhador.ToList()
            };
        }

        /// <summary>
        /// Loads one worker with its Demissao and each Demitidos entry together with that entry's
        /// Demissao. Returns null when no row has this id.
        /// </summary>
        public Trabalhador GetById(int id)
        {
            return repository.GetAll(w => w.TrabalhadorIdBanco == id,
                null,
                i => i.Include(e => e.Demissao)
                    .Include(e => e.Demitidos)
                    .ThenInclude(e => e.Demissao)

            ).FirstOrDefault();
        }

        /// <summary>
        /// Returns the same dictionary that Validate fills, so callers can read the errors after
        /// Create or Update returns false.
        /// </summary>
        public IValidationDictionary GetErrors()
        {
            return this.validationDictionary;
        }

        /// <summary>
        /// Returns the highest TrabalhadorIdBanco across all rows plus one; nothing is stored or
        /// reserved by this call.
        /// </summary>
        public int NewId()
        {
            return repository.Max(m => m.TrabalhadorIdBanco) + 1;
        }

        /// <summary>
        /// Validates with update true, then saves inside a transaction; an exception is rolled back
        /// and the method returns false.
        /// </summary>
        public Tuple<bool, Trabalhador> Update(Trabalhador objeto)
        {
            if (!Validate(objeto, true))
            {
                return new Tuple<bool, Trabalhador>(false, objeto);
            }

            try
            {
                this.unitOfWork.CreateTransaction();
                this.repository.Update(objeto, "Foto");
                this.unitOfWork.Save();
                this.unitOfWork.Commit();
                return new Tuple<bool, Trabalhador>(true, objeto);
            }
            catch (Exception)
            {
                this.unitOfWork.Rollback();
                return new Tuple<bool, Trabalhador>(false, objeto);
            }
        }

        /// <summary>
        /// Copies the uploaded file into memory and stores its bytes as the worker's Foto. Returns
        /// false for a null or empty upload or an unknown id, and true after Save; no transaction
        /// is opened here.
        /// </summary>
        public bool UpdateImagem(int id, IFormFile imagem)
        {
            if (imagem != null && imagem.Length > 0)
            {
                using (var memoryStream = new MemoryStream())
                {
                    imagem.CopyTo(memoryStream);
                    memoryStream.Position = 0;

                    Trabalhador objeto = this.repository.Get(w => w.TrabalhadorIdBanco == id, false);
                    if (objeto == null)
                    {
                        return false;
                    }
                    objeto.Foto = memoryStream.ToArray();
                    this.repository.Update(objeto);
                    this.unitOfWork.Save();
                }

                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Returns the stored photo as a Base64 string, or an empty string when the worker has no
        /// photo or no row matches the id. For example, the bytes 0x01 0x02 0x03 encode to "AQID".
        /// </summary>
        public string GetImagem(int id)
        { 
            // fileBytes is the byte array
            var fileBytes = repository.Get(w => w.TrabalhadorIdBanco == id, s => s.Foto).FirstOrDefault();

            if (fileBytes == null)
            {
                return "";
            }
            //returning the file
            return Convert.ToBase64String(fileBytes);

        }
    }
}
