/*
 * Adds a deduction line to a worker's computed lines. It finds which of the lines' events have
 * InssESocial 11, 15 or 21 and sums the Provento of those lines. It then takes the newest
 * TabelaINSS row dated on or before the period and charges a fixed 11 percent on the sum, capped
 * at that row's Base. The result is appended as one event-501 line, and the same DTO is returned.
 */
using System.Linq;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.FolhaPagamento.Tabelas;
using Drararel.VisualContab.Services.FolhaPagamento.Processamento.DTO;

namespace Drararel.VisualContab.Services.FolhaPagamento.Processamento.INSS;
public class InssService : IInssService
{
    private readonly IBaseRepository<Evento> eventoRepository;
    private readonly IBaseRepository<TabelaINSS> tabelaInssRepository;

    public InssService(
        IBaseRepository<Evento> eventoRepository,
        IBaseRepository<TabelaINSS> tabelaInssRepository

    )
    {
        this.eventoRepository = eventoRepository;
        this.tabelaInssRepository = tabelaInssRepository;
    }

    public ProcessamentoFolhaDTO CalcularInss(ProcessamentoFolhaDTO processamento)
    {
        var inssValues = new int[] { 11, 15, 21 };
        var eventoIds = processamento.DemonstrativoEventos.Select(e => e.EventoId).ToArray();

        var eventosIncideInss = eventoRepository.GetAll(w => eventoIds.Contains(w.EventoId) && inssValues.Contains(w.InssESocial))
            .Select(e => e.EventoId)
            .ToArray();

        var soma = processamento.DemonstrativoEventos.Where(e => eventosIncideInss.Contains(e.EventoId))
            .Sum(s => s.Provento);

        var perc = 11;
        var tabelaInss = tabelaInssRepository.GetAll(w => w.Periodo <= processamento.Periodo, o => o.OrderByDescending(o => o.Periodo))
        .FirstOrDefault();

        double valInss = 0;

        // With a Base of 4000, a sum of 5000 is capped and gives 440, while a sum of 3000 gives
        // 330.
        if (soma > tabelaInss.Base)
        {
            valInss = (perc * tabelaInss.Base) / 100;
        }
        else
        {
            valInss = (perc * soma) / 100;
        }

        processamento.DemonstrativoEventos.Add(new DemonstrativoEvento
        {
            EventoId = 501,
            Dia = processamento.Periodo,
            Valor = valInss,
            Desconto = valInss
        });

        return processamento;


    }

}
