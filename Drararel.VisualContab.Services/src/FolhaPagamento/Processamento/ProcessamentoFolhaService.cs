/*
 * Runs payroll for a list of workers in one period and type. For each worker it reads the newest
 * pay and the year's particularidades and turns them into DemonstrativoEvento lines. IInssService
 * then appends its deduction line, and the lines are saved under the company's DemonstrativoFolha
 * for the month, which is found or created. Each worker is saved in its own transaction and
 * reported separately.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Drararel.Framework.Util;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Domain;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.FolhaPagamento.Tabelas;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.Framework.Utils;
using Drararel.VisualContab.Service.Utils;
using Drararel.VisualContab.Service.Validate;
using Drararel.VisualContab.Services.FolhaPagamento.Processamento.DTO;
using Drararel.VisualContab.Services.FolhaPagamento.Processamento.INSS;
using Service.Base;

namespace Drararel.VisualContab.Services.FolhaPagamento.Processamento;
public class ProcessamentoFolhaService : IProcessamentoFolhaService
{

    /// <summary>
    /// Validate adds errors here and reads IsValid from it, and GetErrors returns this same
    /// instance.
    /// </summary>
    readonly IValidationDictionary validationDictionary;
    readonly IUnitOfWork unitOfWork;
    private readonly IBaseRepository<Particularidade> particularidadeRepository;
    private readonly IBaseRepository<Salario> salarioRepository;
    private readonly IBaseRepository<Retirada> retiradaRepository;
    private readonly IBaseRepository<DemonstrativoFolha> demonstrativoFolhaRepository;
    private readonly IBaseRepository<DemonstrativoEvento> demonstrativoEventoRepository;
    private readonly IBaseRepository<Trabalhador> trabalhadorRepository;
    private readonly IInssService inssService;

    public ProcessamentoFolhaService
    (
        IValidationDictionary validationDictionary,
        IUnitOfWork unitOfWork,
        IBaseRepository<Particularidade> particularidadeRepository,
        IBaseRepository<Salario> salarioRepository,
        IBaseRepository<Retirada> retiradaRepository,
        IBaseRepository<DemonstrativoFolha> demonstrativoFolhaRepository,
        IBaseRepository<DemonstrativoEvento> demonstrativoEventoRepository,
        IBaseRepository<Trabalhador> trabalhadorRepository,
        IInssService inssService
    )
    {

        this.validationDictionary = validationDictionary;
        this.unitOfWork = unitOfWork;
        this.particularidadeRepository = particularidadeRepository;
        this.salarioRepository = salarioRepository;
        this.retiradaRepository = retiradaRepository;
        this.demonstrativoFolhaRepository = demonstrativoFolhaRepository;
        this.demonstrativoEventoRepository = demonstrativoEventoRepository;
        this.trabalhadorRepository = trabalhadorRepository;
        this.inssService = inssService;
    }

    /// <summary>
    /// If validation fails, it returns Resultado false with the input and leaves the per-worker
    /// list null. Otherwise Resultado is true even when some workers fail, so callers must read
    /// each worker's flag.
    /// </summary>
    public ProcessamentoFolhaOutputDTO Processar(ProcessamentoFolhaInputDTO processamento)
    {

        if (!Validate(processamento, false))
        {
            return new ProcessamentoFolhaOutputDTO
            {
                Resultado = new(false, processamento),
            };
        }

        var resultados = new List<Tuple<int, bool, string>>();

        // Workers run in list order and independently: a failed save is rolled back for that
        // worker alone, and workers already committed stay saved. Only the database writes are
        // inside try/catch, so exceptions raised earlier propagate out of Processar and stop the
        // loop.
        foreach (var trabalhadorId in processamento.ListTrabalhadores)
        {
            var resultado = InternalProcessarFolha(trabalhadorId, processamento.Tipo, processamento.Periodo);
            resultados.Add(resultado);
        }

        return new ProcessamentoFolhaOutputDTO
        {
            ListResultadoProcessamentoTrabalhadores = resultados,
            Resultado = new(true, processamento),
        };
    }


    /// <summary>
    /// The steps depend on this order: the deduction is computed from the base lines, and the save
    /// stamps ids on every line, including the deduction.
    /// </summary>
    private Tuple<int, bool, string> InternalProcessarFolha(int trabalhadorId, int tipo, DateTime periodo)
    {
        var preProcessamento = InternalPreProcessamentoTrabalhador(trabalhadorId, tipo, periodo);
        var processamento = InternalProcessamentoTrabalhador(preProcessamento);
        var posProcessamento = InternalPosProcessamentoTrabalhador(processamento);

        var gravado = InternalGravarProcessamentoTrabalhador(posProcessamento);


        // Reports failure when the save returns false after a rollback.
        return new(trabalhadorId, gravado, gravado ? "sucesso" : "erro ao gravar processamento");
    }

    private PreProcessamentoFolhaDTO InternalPreProcessamentoTrabalhador(int trabalhadorId, int tipo, DateTime periodo)
    {
        var dto = new PreProcessamentoFolhaDTO();
        dto.Tipo = tipo;
        dto.Periodo = periodo;
        dto.TrabalhadorId = trabalhadorId;

        // Type 4 takes its pay from Retirada and every other type from Salario. Both pick the
        // newest record dated on or before the period: with January and March records and a
        // February period, January is used.
        if (tipo == 4)
        {
            // FirstOrDefault returns null when no record exists on or before the period, so
            // Valor then falls back to 0.
            var _retirada = retiradaRepository.GetAll(w => w.TrabalhadorId == trabalhadorId && w.Periodo <= periodo)
                .OrderByDescending(w => w.Periodo)
                .FirstOrDefault();

            dto.Salario = new SalarioDTO
            {
                Tipo = 0,
                Valor = _retirada?.Valor ?? 0,
            };

        }
        else
        {
            var _salario = salarioRepository.GetAll(w => w.TrabalhadorId == trabalhadorId && w.Periodo <= periodo)
            .OrderByDescending(w => w.Periodo)
            .FirstOrDefault();

            // With no salary record, Tipo and Valor both become 0, and the run continues with a
            // zero base line.
            dto.Salario = new SalarioDTO
            {
                Tipo = _salario?.TipoSalarioId ?? 0,
                Valor = _salario?.Valor ?? 0,
            };
        }


        // Particularidades match by year only, and both bounds are inclusive, so one whose
        // AnoInicial and AnoFinal are the same year applies to all twelve months of that year.
        var ano = periodo.Year;
        foreach (var particularidade in particularidadeRepository.GetAll(w => w.TrabalhadorId == trabalhadorId && w.AnoInicial <= ano && w.AnoFinal >= ano))
        {
            dto.Particularidades.Add(new ParticularidadeDTO
            {
                EventoId = particularidade.EventoId,
                Valor = particularidade.Valor,
            });
        }


        return dto;

    }


    /// <summary>
    /// Builds the lines without touching the database: one base line plus one line per
    /// particularidade, each with its amount in Provento.
    /// </summary>
    private ProcessamentoFolhaDTO InternalProcessamentoTrabalhador(PreProcessamentoFolhaDTO preProcessamentoFolhaDTO)
    {
        var processamento = new ProcessamentoFolhaDTO
        {
            Periodo = preProcessamentoFolhaDTO.Periodo,
            TrabalhadorId = preProcessamentoFolhaDTO.TrabalhadorId,
            Tipo = preProcessamentoFolhaDTO.Tipo,
        };

        // Lines are dated the first day of the period's month, whatever the period's day. Type 1
        // uses event 1 and any other type uses event 81.
        var demEvento = new DemonstrativoEvento
        {
            Dia = new DateTime(preProcessamentoFolhaDTO.Periodo.Year, preProcessamentoFolhaDTO.Periodo.Month, 1),
            EventoId = processamento.Tipo == 1 ? 1 : 81,
            Provento = preProcessamentoFolhaDTO.Salario?.Valor ?? 0
        };

        processamento.DemonstrativoEventos.Add(demEvento);


        // Particularidades that share an EventoId are not merged; each becomes its own line.
        foreach (var particularidade in preProcessamentoFolhaDTO.Particularidades)
        {
            var _demEvento = new DemonstrativoEvento
            {
                Dia = new DateTime(preProcessamentoFolhaDTO.Periodo.Year, preProcessamentoFolhaDTO.Periodo.Month, 1),
                EventoId = particularidade.EventoId,
                Provento = particularidade.Valor,
            };

            processamento.DemonstrativoEventos.Add(_demEvento);
        }

        return processamento;
    }

    /// <summary>
    /// CalcularInss appends to the same list and returns the same DTO, so the base lines are kept.
    /// </summary>
    private ProcessamentoFolhaDTO InternalPosProcessamentoTrabalhador(ProcessamentoFolhaDTO processamento)
    {
        processamento.DemonstrativoEventos = inssService.CalcularInss(processamento).DemonstrativoEventos;
        return processamento;
    }

    private bool InternalGravarProcessamentoTrabalhador(ProcessamentoFolhaDTO posProcessamento)
    {

        // The worker is matched on TrabalhadorIdBanco, and only EmpresaId and FuncionarioId are
        // read; this lookup runs outside the transaction.
        var empresaId = trabalhadorRepository.Get(w => w.TrabalhadorIdBanco == posProcessamento.TrabalhadorId, s => new
        {
            s.EmpresaId,
            s.FuncionarioId
        }).FirstOrDefault();

        // A non-null FuncionarioId makes the lines carry FuncionarioId; otherwise they carry
        // SocioId. Either way the stored value is the processed TrabalhadorId.
        var isFuncionario = empresaId.FuncionarioId != null;

        // A statement is reused when its company and type match and its inclusive range contains
        // the period; if several match, the first is used.
        var demonstrativoFolha = demonstrativoFolhaRepository.GetAll(w => w.EmpresaId == empresaId.EmpresaId && w.DemonstrativoTipoId == posProcessamento.Tipo && w.PeriodoInicial <= posProcessamento.Periodo && w.PeriodoFinal >= posProcessamento.Periodo)
            .FirstOrDefault();

        if (demonstrativoFolha == null)
        {
            // Id 0 marks the statement as new for the check inside the transaction. It spans the
            // whole month, so a February period in a leap year gets days 1 to 29. Its description
            // reads retirada-<yyyy>-02-(processameto) for every type.
            demonstrativoFolha = new()
            {
                DemonstrativoFolhaId = 0,
                EmpresaId = empresaId.EmpresaId,
                PeriodoInicial = new DateTime(posProcessamento.Periodo.Year, posProcessamento.Periodo.Month, 1),
                PeriodoFinal = new DateTime(posProcessamento.Periodo.Year, posProcessamento.Periodo.Month, DateTime.DaysInMonth(posProcessamento.Periodo.Year, posProcessamento.Periodo.Month)),
                Apuracao = 1,
                DataPagamento = posProcessamento.Periodo,
                DemonstrativoTipoId = posProcessamento.Tipo,
                Descricao = "retirada-" + posProcessamento.Periodo.ToString("yyyy-MM") + "-(processameto)",
            };
        }

        unitOfWork.CreateTransaction();
        try
        {
            if (demonstrativoFolha.DemonstrativoFolhaId == 0)
            {
                demonstrativoFolhaRepository.Add(demonstrativoFolha);
                // Saved inside the transaction so the new statement has its generated Id for the lines.
                unitOfWork.Save();
            }

            foreach (var item in posProcessamento.DemonstrativoEventos)
            {
                // Existing lines on the statement are neither read nor removed; these lines are
                // only added.
                item.DemonstrativoFolhaId = demonstrativoFolha.DemonstrativoFolhaId;

                if (isFuncionario)
                {
                    item.FuncionarioId = posProcessamento.TrabalhadorId;
                }
                else
                {
                    item.SocioId = posProcessamento.TrabalhadorId;
                }

                demonstrativoEventoRepository.Add(item);

            }

            unitOfWork.Save();
            unitOfWork.Commit();
            return true;

        }
        catch (Exception)
        {
            // Any exception from the adds, saves or commit is caught and reported as false; the
            // line objects keep the ids set in the loop.
            unitOfWork.Rollback();
            return false;
        }

    }

    public IValidationDictionary GetErrors()
    {
        return validationDictionary;
    }

    /// <summary>
    /// Null and empty worker lists both add an error; the result is the dictionary's IsValid, not
    /// just this check.
    /// </summary>
    public bool Validate(ProcessamentoFolhaInputDTO objeto, bool update)
    {


        if (objeto.ListTrabalhadores == null || objeto.ListTrabalhadores.Count == 0)
        {
            validationDictionary.AddError("trabalhadorId", $"Informar ao menos trabalhador para processamento");
        }

        return validationDictionary.IsValid;
    }

}
