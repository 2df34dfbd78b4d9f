/*
 * Request for one run: the same period and type apply to every listed worker id.
 */
using System;
using System.Collections.Generic;

namespace Drararel.VisualContab.Services.FolhaPagamento.Processamento.DTO;
public class ProcessamentoFolhaInputDTO
{
    public DateTime Periodo { get; set; }
    public int Tipo { get; set; }
    public List<int> ListTrabalhadores { get; set; }
}
