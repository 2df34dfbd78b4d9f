/*
 * Resultado pairs overall success with the echoed input. Each list entry holds a worker id, a
 * saved flag and a message.
 */
using System;
using System.Collections.Generic;

namespace Drararel.VisualContab.Services.FolhaPagamento.Processamento.DTO;
public class ProcessamentoFolhaOutputDTO
{
    public Tuple<bool, ProcessamentoFolhaInputDTO> Resultado { get; set; }
    public List<Tuple<int, bool, string>> ListResultadoProcessamentoTrabalhadores { get; set; }
}
