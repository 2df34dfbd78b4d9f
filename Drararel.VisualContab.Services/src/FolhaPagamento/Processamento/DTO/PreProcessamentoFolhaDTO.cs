/*
 * Collects one worker's inputs before calculation: the pay picked for the period and the
 * particularidades active that year. The constructor starts Particularidades empty, so callers can
 * add to it directly.
 */
using System;
using System.Collections.Generic;

namespace Drararel.VisualContab.Services.FolhaPagamento.Processamento.DTO;

public class PreProcessamentoFolhaDTO
{
    public int TrabalhadorId { get; set; }

    internal DateTime Periodo { get; set; }

    public int Tipo { get; set; }
    public SalarioDTO Salario { get; set; }
    public List<ParticularidadeDTO> Particularidades { get; set; }

    public PreProcessamentoFolhaDTO()
    {
        Particularidades = new();
    }
}
