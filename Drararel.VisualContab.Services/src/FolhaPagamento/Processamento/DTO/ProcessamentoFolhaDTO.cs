/*
 * Holds one worker's computed lines for a period and type. Processing fills DemonstrativoEventos,
 * InssService appends to it, and the save step stamps ids on each line. The constructor starts the
 * list empty.
 */
using System;
using System.Collections.Generic;
using Drararel.VisualContab.DomainModel.FolhaPagamento;

namespace Drararel.VisualContab.Services.FolhaPagamento.Processamento.DTO;

public class ProcessamentoFolhaDTO
{
    public int TrabalhadorId { get; set; }

    internal DateTime Periodo { get; set; }

    public int Tipo { get; set; }

    public List<DemonstrativoEvento> DemonstrativoEventos { get; set; }

    public ProcessamentoFolhaDTO()
    {
        DemonstrativoEventos = new();
    }

}
