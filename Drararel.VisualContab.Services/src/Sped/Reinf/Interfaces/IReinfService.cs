/*
 * Declares the data operations for Reinf control records. It covers filtered and per-period
 * queries, adding, updating and removing records and their occurrences in batches, and looking up
 * event types.
 */
using Drararel.Framework.Core;
using Drararel.VisualContab.DataAccess.Query;
using Drararel.VisualContab.DataAccess.Scripts.ScriptReturnModel.Reinf;
using Drararel.VisualContab.DomainModel.Reinf;
using DraraRel.Framework.Core.Mvc;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Drararel.VisualContab.DomainModel.Reinf.Controle;
using Drararel.VisualContab.DomainModel.Reinf.ConsultaRetorno;

namespace Drararel.VisualContab.Services.Sped.Reinf.Interfaces
{
    public interface IReinfService
    {
        #region ReinfControle

        /// <summary>
        /// Every filter except the environment type is nullable, so callers may leave out
        /// situation, company, event type or period bounds. verificarExclusoes defaults to false.
        /// </summary>
        IList<ReinfControle> GetAllReinfFiltros(string situacao, int? empresaId, int? tipoEvento, DateTime? periodoInicial, DateTime? periodoFinal, int tipoAmbiente, bool verificarExclusoes = false);
        ReinfControle GetReinfControleById(int id);
        IList<ReinfControle> GetAllReinfByPeriodo(DateTime periodo);
        /// <summary>
        /// The params arrays let a caller pass one record, several records, or an existing array in
        /// a single call.
        /// </summary>
        void AddReinfControle(params ReinfControle[] controle);
        void UpdateReinfControle(params ReinfControle[] controle);
        void RemoveReinfControle(params ReinfControle[] controle);
        void RemoveOcorrencias(params ReinfOcorrencia[] ocorrencias);
        void AddOcorrencias(params ReinfOcorrencia[] ocorrencias);
        void UpdateOcorrencias(params ReinfOcorrencia[] ocorrencias);
        #endregion ReinfControle

        #region Tipos Eventos

        ReinfTipoEvento GetTipoEvento(int id);
        IList<ReinfTipoEvento> GetAllTipoEvento();

        #endregion Tipos Eventos
    }
}
