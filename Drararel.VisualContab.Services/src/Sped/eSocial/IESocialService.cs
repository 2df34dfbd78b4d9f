/*
 * Declares the data operations for eSocial control records. It covers filtered queries, lookups by
 * company with a receipt number or a period, checks for pending periodic events and prerequisites,
 * batch changes to records, occurrences and contributions, and event type lookups. TipoEvento here
 * always means the type in the eSocial Controle namespace.
 */
using Drararel.Framework.Core;
using Drararel.VisualContab.DataAccess.Query;
using Drararel.VisualContab.DataAccess.Scripts.ScriptReturnModel.ESocial;
using Drararel.VisualContab.Domain.Sped;
using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.eSocial.Consulta;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using DraraRel.Framework.Core.Mvc;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using TipoEvento = Drararel.VisualContab.DomainModel.eSocial.Controle.TipoEvento;


namespace Drararel.VisualContab.Services.Sped.eSocial
{
    public interface IESocialService
    {
        /// <summary>
        /// Returns a bool rather than a list, working from one control record and an event type id.
        /// </summary>
        bool GetAllESocialFiltrosCnpjBase(ESocialControle eSocialControle, int tipoEvento);

        /// <summary>
        /// Compared with the Reinf filter, this adds a nullable secondary key, an allowed-company
        /// id array that defaults to null, and qtdRegistros, which defaults to 1000.
        /// </summary>
        IList<ESocialControle> GetAllESocialFiltros(string situacao, int? empresaId, int? tipoEvento, DateTime? periodoInicial, DateTime? periodoFinal, int tipoAmbiente, int? chaveSecundaria, int[] listaEmpresasPermitidas = null, int qtdRegistros = 1000);

        bool ExisteEventosPeriodicosPendentes(ESocialControle eSocialControle);

        IList<ESocialControle> GetAllESocialRetorno(int empresaId, string numeroRecibo);

        /// <summary>
        /// This method shares its name with the overload above. The type of the second argument, a
        /// receipt number string or a DateTime period, decides which one is called.
        /// </summary>
        IList<ESocialControle> GetAllESocialRetorno(int empresaId, DateTime periodo);

        ESocialControle GetESocialControleById(int id);

        /// <summary>
        /// Besides the bool result, a description comes back through the out parameter.
        /// Implementations must assign it on every return path.
        /// </summary>
        bool EventoAtendePreRequisito(int id, out string descricaoEventoPreRequisito);

        #region ESocialControle

        void AddESocialControle(params ESocialControle[] controle);

        void UpdateEsocialControle(params ESocialControle[] controle);

        void RemoveEsocialControle(params ESocialControle[] controle);

        void RemoveOcorrencias(params Ocorrencia[] ocorrencias);

        void AddOcorrencias(params Ocorrencia[] ocorrencias);

        void UpdateOcorrencias(params Ocorrencia[] ocorrencias);

        #endregion ESocialControle

        #region ESocialContribuicao

        void RemoveESocialContribuicao(params ESocialContribuicao[] contribuicoes);

        void AddESocialContribuicao(params ESocialContribuicao[] contribuicoes);

        void UpdateESocialContribuicao(params ESocialContribuicao[] contribuicoes);

        #endregion ESocialContribuicao

        #region Tipos Eventos

        TipoEvento GetTipoEvento(int id);

        IList<TipoEvento> GetAllTipoEvento();

        #endregion Tipos Eventos
    }
}
