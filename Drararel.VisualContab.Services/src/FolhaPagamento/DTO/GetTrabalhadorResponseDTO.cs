/*
 * Defines a flat worker record plus a two-level grouping. Each TrabalhadorEmpresaDTO holds a value
 * and label with a list of worker items. Each TrabalhadorAgrupadoDTO also carries its own
 * EmpresaId, so an item still names its company outside its group. The response type closes
 * GetBaseDTO over the flat record only.
 */
using Drararel.VisualContab.Services.Base;
using System;
using System.Collections.Generic;

namespace Drararel.VisualContab.Services.FolhaPagamento.DTO
{
    public class GetTrabalhadorResponseDTO : GetBaseDTO<TrabalhadorDTO>
    {
    }
    public class TrabalhadorDTO
    {
        public int TrabalhadorId { get; set; }

        public string Nome { get; set; }

        public string Cpf { get; set; }

        public int EmpresaId { get; set; }

        public string NomeEmpresa { get; set; }

        /// <summary>
        /// Nullable, so a worker with no demission date has null here.
        /// </summary>
        public DateTime? DataDemissao { get; set; }
    }

    public class TrabalhadorEmpresaDTO
    {
        public int Value { get; set; }
        public string Label { get; set; }
        /// <summary>
        /// This is not initialised, so it stays null until a caller assigns a list.
        /// </summary>
        public List<TrabalhadorAgrupadoDTO> Items { get; set; }
    }
    public class TrabalhadorAgrupadoDTO
    {
        public int EmpresaId { get; set; }
        /// <summary>
        /// Value and Label are the worker's fields in the grouped form, parallel to TrabalhadorId
        /// and Nome in TrabalhadorDTO.
        /// </summary>
        public int Value { get; set; }
        public string Label { get; set; }
        public DateTime? DataDemissao { get; set; }
        public string Cpf { get; set; }
    }
}
