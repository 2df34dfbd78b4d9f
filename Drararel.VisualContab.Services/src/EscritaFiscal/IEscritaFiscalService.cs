using Drararel.VisualContab.DomainModel.EscritaFiscal;

namespace Drararel.VisualContab.Services.EscritaFiscal
{
    public interface IEscritaFiscalService
    {
        /// <summary>
        /// Looked up by id here so the fiscal queries do not depend on the general register
        /// service.
        /// </summary>
        ClienteFornecedor GetClienteFornecedor(int id);
        #region Saida

        /// <summary>
        /// Retorna todas as Saidas
        /// </summary>
        IList<Saida> GetListSaidaByEmpresaPeridodo(int empresaId, DateTime periodo);

        /// <summary>
        /// Retorna todas as Saidas por um determinado periodo
        /// </summary>
        IList<Saida> GetListSaidaByEmpresaPeridodoProducaoRural(int empresaId, DateTime periodo);

        /// <summary>
        /// Retorna todas as Saidas por um determinado periodo
        /// </summary>
        IList<Saida> GetListSaidaByEmpresaPeridodoCPRB(int empresaId, DateTime periodo, bool centralizaMatriz = true);

        /// <summary>
        /// Retorna o total de comercialização por um determinado periodo
        /// </summary>
        double GetTotalComercializacaoRuralByEmpresaPeriodo(int empresaId, DateTime periodo);
        #endregion

        #region Entrada

        /// <summary>
        /// Retorna todas as Entradas por um determinado periodo
        /// </summary>
        IList<Entrada> GetListEntradaByEmpresaPeridodoProducaoRural(int empresaId, DateTime periodo, int clienteFornecedorId);


        /// <summary>
        /// Retorna todas as Entradas por um determinado periodo
        /// </summary>
        IList<Entrada> GetListEntradaByEmpresaPeridodoCPRB(int empresaId, DateTime periodo, bool centralizaMatriz = true);
        #endregion

        #region Servicos
        /// <summary>
        /// Retorna Todos os Serviços Prestados (Tipo 01 - Prestado), pelo empresa, periodo
        /// </summary>
        IList<Servico> GetListServicoByEmpresaPeriodo(int empresaId, DateTime periodo);

        /// <summary>
        /// Retorna todos os Serviços Prestados (Tipo 01 - Prestado), de um determinado empresa e por um determinado periodo 
        /// </summary>
        IList<Servico> GetListServicoByEmpresaPeriodoClienteCNO(int empresaId, DateTime periodo, int clienteFornecedorId, string cno);

        /// <summary>
        /// Retorna todos os Serviços Prestados (Tipo 01 - Prestado), de um determinado empresa e por um determinado periodo 
        /// </summary>
        IList<Servico> GetListServicoByEmpresaPeridodoCPRB(int empresaId, DateTime periodo, bool centralizaMatriz = true);

        /// <summary>
        /// Retorna todos os Serviços Prestados (Tipo 01 - Prestado), de um determinado empresa e por um determinado periodo 
        /// </summary>
        IList<Servico> GetListServicoByEmpresaPeriodoClienteR4080(int empresaId, DateTime periodo, int clienteFornecedorId);
        #endregion


        #region EntradaServico

        /// <summary>
        /// Retorna todos os Serviços Tomados (Tipo 02 - Tomado), de um determinado empresa e por um determinado periodo 
        /// </summary>
        IList<EntradaServico> GetListEntradaServicoByEmpresaPeriodoClienteCNO(int empresaId, DateTime periodo, int clienteFornecedorId, string cno = "");

        /// <summary>
        /// Filters only by company and period, with no client.
        /// </summary>
        IList<EntradaServico> GetListEntradaServicoByEmpresaPeriodoAssociacao(int empresaId, DateTime periodo);


        /// <summary>
        /// R4010 and R4020 queries share the same filters; only the selection rule differs.
        /// </summary>
        IList<EntradaServico> GetListEntradaServicoByEmpresaPeriodoClienteR4010(int empresaId, DateTime periodo, int clienteFornecedorId);

        IList<EntradaServico> GetListEntradaServicoByEmpresaPeriodoClienteR4020(int empresaId, DateTime periodo, int clienteFornecedorId);
        #endregion 
    }
}
