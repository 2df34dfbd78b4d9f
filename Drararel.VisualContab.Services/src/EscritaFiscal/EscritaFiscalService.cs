/*
 * Reads fiscal records of outgoing goods, incoming goods, services sold and services taken for one
 * company and month through the unit of work's repositories, eager-loading the participant, the
 * items and, where needed, the product, accounting entry and income nature. Several readers load
 * headers, flatten every item into one list, then in parallel give each header only the items that
 * pass a filter and share its EmpresaId, Periodo and Lancamento, and finally drop headers left
 * with none. The CPRB readers can widen the query to every company id returned by geralService for
 * the matriz/filial group. The other readers filter at the query on item withholding amounts or
 * income-nature codes.
 */
using Drararel.Framework.Core.Extensions;
using Drararel.Framework.Core.Utils;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.EscritaFiscal;
using Drararel.VisualContab.Services.Geral;

using Microsoft.EntityFrameworkCore;

namespace Drararel.VisualContab.Services.EscritaFiscal;

public class EscritaFiscalService : IEscritaFiscalService
{
	/// <summary>
	/// Supplies every repository used here; it is the only data source apart from the company group
	/// lookup.
	/// </summary>
	private readonly IUnitOfWork unitOfWork;
	/// <summary>
	/// Used only by the CPRB readers, to turn one company id into the ids of its matriz/filial
	/// group.
	/// </summary>
	private readonly IGeralService geralService;

	#region CONSTRUCTOR
	public EscritaFiscalService(IUnitOfWork unitOfWork, IGeralService geralService)
	{
		this.unitOfWork = unitOfWork;
		this.geralService = geralService;
	}
	#endregion

	#region GET
	/// <summary>
	/// Matches on ClienteFornecedorId through the participant repository, the same lookup the
	/// rural-production entry reader uses before filtering.
	/// </summary>
	public ClienteFornecedor? GetClienteFornecedor(int id) => unitOfWork.ParticipanteRepository.Get(w => w.ClienteFornecedorId == id);

	public IList<Saida> GetListSaidaByEmpresaPeridodoProducaoRural(int empresaId, DateTime periodo)
	{
		// AsNoTracking keeps the context from tracking these entities, so the item lists replaced
		// below are not change-tracked.
		IEnumerable<Saida>? lstSaida = unitOfWork.SaidaRepository.GetAll(w => w.EmpresaId == empresaId && w.Periodo == periodo, includeEntities: i => i.AsNoTracking().Include(e => e.ClienteFornecedor).Include(e => e.ItensSaida).ThenInclude(s => s.Produto).Include(e => e.ItensSaida).ThenInclude(s => s.Contabil));
		var itensSaida = lstSaida.SelectMany(w => w.ItensSaida).ToList();
		// Each parallel iteration only reads the shared itensSaida list and writes its own
		// header's ItensSaida, so no two iterations write the same field.
		lstSaida.AsParallel().ForAll(item =>
		{
			// Items are matched by key, not by their original owner. Example: a header with
			// Lancamento 5 and items with ContabilId 161 and 300 keeps only the 161 item.
			item.ItensSaida = itensSaida.Where(a => a.ContabilId.In(161, 162) && a.EmpresaId == item.EmpresaId && a.Periodo == item.Periodo && a.Lancamento == item.Lancamento).ToList();
		});

		// Headers with no item on account 161 or 162 are left out; a period with no records gives
		// an empty list.
		return lstSaida.Where(w => w.ItensSaida.Count() > 0).ToList();
	}

	/// <summary>
	/// Unlike the other readers, this one keeps tracking on and returns every item without
	/// filtering.
	/// </summary>
	public IList<Saida> GetListSaidaByEmpresaPeridodo(int empresaId, DateTime periodo) => unitOfWork.SaidaRepository.GetAll(w => w.EmpresaId == empresaId && w.Periodo == periodo, includeEntities: i =>
																																i.Include(e => e.ClienteFornecedor).Include(e => e.ItensSaida).ThenInclude(s => s.Produto).Include(e => e.ItensSaida).ThenInclude(s => s.Contabil)).ToList();

	public IList<Saida> GetListSaidaByEmpresaPeridodoCPRB(int empresaId, DateTime periodo, bool centralizaMatriz = true)
	{
		IEnumerable<Saida>? lstSaida = null;

		// centralizaMatriz defaults to true, so callers get the whole matriz/filial group unless
		// they pass false.
		if (centralizaMatriz)
		{
			int[] lstEmpresas = geralService.GetListEmpresaMatrizFilial(empresaId).Select(s => s.EmpresaId).ToArray();
			// The id array is captured by the predicate, so the query returns records whose
			// EmpresaId is any of the group's ids.
			lstSaida = unitOfWork.SaidaRepository.GetAll(w => lstEmpresas.Contains(w.EmpresaId) && w.Periodo == periodo, includeEntities: i =>
																																										 i.AsNoTracking().Include(e => e.ClienteFornecedor).Include(e => e.ItensSaida).ThenInclude(s => s.Produto).Include(e => e.ItensSaida).ThenInclude(s => s.Contabil)).ToList();
		}
		else
		{
			lstSaida = unitOfWork.SaidaRepository.GetAll(w => w.EmpresaId == empresaId && w.Periodo == periodo, includeEntities: i =>
																																										 i.AsNoTracking().Include(e => e.ClienteFornecedor).Include(e => e.ItensSaida).ThenInclude(s => s.Produto).Include(e => e.ItensSaida).ThenInclude(s => s.Contabil)).ToList();
		}

		var itensSaida = lstSaida.SelectMany(w => w.ItensSaida).ToList();
		lstSaida.AsParallel().ForAll(item =>
		{
			// Both Faturamento and Cprb on the included accounting entry must equal 1; the
			// Contabil include is what makes these flags available.
			item.ItensSaida = itensSaida.Where(a => a.Contabil.Faturamento == 1 && a.Contabil.Cprb == 1 && a.EmpresaId == item.EmpresaId && a.Periodo == item.Periodo && a.Lancamento == item.Lancamento).ToList();
		});

		return lstSaida.Where(w => w.ItensSaida.Count() > 0).ToList();
	}
	#region ENTRADA
	public IList<Entrada> GetListEntradaByEmpresaPeridodoProducaoRural(int empresaId, DateTime periodo, int clienteFornecedorId)
	{
		// Only the participant's CNPJCPFPRODUTORRURAL is used, so entries from any participant
		// record with the same number are kept.
		var participante = unitOfWork.ParticipanteRepository.Get(w => w.ClienteFornecedorId == clienteFornecedorId);

		var lstEntrada = unitOfWork.EntradaRepository.GetAll(w => w.EmpresaId == empresaId && w.Periodo == periodo, includeEntities: i =>
																																  i.AsNoTracking().Include(e => e.ClienteFornecedor).Include(e => e.ItensEntrada).ThenInclude(s => s.Produto).Include(e => e.ItensEntrada).ThenInclude(s => s.Contabil)).ToList();
		// This filter runs in memory after every entry of the company and period has been loaded.
		var lstFiltrada = lstEntrada.Where(w => w.ClienteFornecedor.CNPJCPFPRODUTORRURAL.Equals(participante.CNPJCPFPRODUTORRURAL)).ToList();
		var itensEntrada = lstFiltrada.SelectMany(w => w.ItensEntrada).ToList();
		lstFiltrada.AsParallel().ForAll(item =>
		{
			// Rural-production entries keep only items on accounts 11 and 12, matching by the same
			// three keys as the outgoing reader.
			item.ItensEntrada = itensEntrada.Where(a => a.ContabilId.In(11, 12) && a.EmpresaId == item.EmpresaId && a.Periodo == item.Periodo && a.Lancamento == item.Lancamento).ToList();
		});

		return lstFiltrada.Where(w => w.ItensEntrada.Count() > 0).ToList();
	}

	public IList<Entrada> GetListEntradaByEmpresaPeridodoCPRB(int empresaId, DateTime periodo, bool centralizaMatriz = true)
	{
		IEnumerable<Entrada>? lstEntrada = null;

		if (centralizaMatriz)
		{
			int[] lstEmpresas = geralService.GetListEmpresaMatrizFilial(empresaId).Select(s => s.EmpresaId).ToArray();
			lstEntrada = unitOfWork.EntradaRepository.GetAll(w => lstEmpresas.Contains(w.EmpresaId) && w.Periodo == periodo, includeEntities: i =>
																																											i.AsNoTracking().Include(e => e.ClienteFornecedor).Include(e => e.ItensEntrada).ThenInclude(s => s.Produto).Include(e => e.ItensEntrada).ThenInclude(s => s.Contabil)).ToList();
		}
		else
		{
			lstEntrada = unitOfWork.EntradaRepository.GetAll(w => w.EmpresaId == empresaId && w.Periodo == periodo, includeEntities: i =>
																																											i.AsNoTracking().Include(e => e.ClienteFornecedor).Include(e => e.ItensEntrada).ThenInclude(s => s.Produto).Include(e => e.ItensEntrada).ThenInclude(s => s.Contabil)).ToList();
		}

		var itensEntrada = lstEntrada.SelectMany(w => w.ItensEntrada).ToList();
		lstEntrada.AsParallel().ForAll(item =>
		{
			// Same CPRB flag rule as the outgoing reader, applied to entry items.
			item.ItensEntrada = itensEntrada.Where(a => a.Contabil.Faturamento == 1 && a.Contabil.Cprb == 1 && a.EmpresaId == item.EmpresaId && a.Periodo == item.Periodo && a.Lancamento == item.Lancamento).ToList();
		});

		return lstEntrada.Where(w => w.ItensEntrada.Count() > 0).ToList();
	}
	#endregion

	#region SERVIÇOS
	public IList<Servico> GetListServicoByEmpresaPeriodo(int empresaId, DateTime periodo)
	{
		var lst = unitOfWork.ServicoRepository.GetAll(w => w.EmpresaId == empresaId && w.Periodo == periodo, includeEntities: i =>
																																													i.Include(e => e.ClienteFornecedor).Include(e => e.ItensServico)).ToList();

		return lst;
	}

	public IList<Servico> GetListServicoByEmpresaPeriodoClienteCNO(int empresaId, DateTime periodo, int clienteFornecedorId, string cno)
	{
		// The query already drops services with ValorTotal of zero or less and services without at
		// least one item whose InssST is above zero.
		var lstServico = unitOfWork.ServicoRepository.GetAll(w => w.EmpresaId == empresaId && w.Periodo == periodo && w.ClienteFornecedorId == clienteFornecedorId && w.ValorTotal > 0 && w.ItensServico.Count(w => w.InssST > 0) > 0, includeEntities: i =>
																																														i.Include(e => e.ClienteFornecedor).Include(e => e.ItensServico).ThenInclude(s => s.Produto)).ToList();

		// An empty CNO or "0" means no CNO filter, so every matching service is returned.
		if (string.IsNullOrEmpty(cno) || cno.Equals("0"))
		{
			return lstServico;
		}

		// Exact string match against CNONumberStr; no digit cleanup is applied to either side.
		lstServico = lstServico.Where(w => w.CNONumberStr.Equals(cno)).ToList();

		return lstServico;
	}

	public IList<Servico> GetListServicoByEmpresaPeridodoCPRB(int empresaId, DateTime periodo, bool centralizaMatriz = true)
	{
		IEnumerable<Servico>? lstServico = null;

		if (centralizaMatriz)
		{
			int[] lstEmpresas = geralService.GetListEmpresaMatrizFilial(empresaId).Select(s => s.EmpresaId).ToArray();
			lstServico = unitOfWork.ServicoRepository.GetAll(w => lstEmpresas.Contains(w.EmpresaId) && w.Periodo == periodo, includeEntities: i =>
																																												i.AsNoTracking().Include(e => e.ClienteFornecedor).Include(e => e.ItensServico).ThenInclude(s => s.Produto).Include(e => e.ItensServico).ThenInclude(s => s.Contabil)).ToList();
		}
		else
		{
			lstServico = unitOfWork.ServicoRepository.GetAll(w => w.EmpresaId == empresaId && w.Periodo == periodo, includeEntities: i =>
																																												i.AsNoTracking().Include(e => e.ClienteFornecedor).Include(e => e.ItensServico).ThenInclude(s => s.Produto).Include(e => e.ItensServico).ThenInclude(s => s.Contabil)).ToList();
		}

		var itensServico = lstServico.SelectMany(w => w.ItensServico).ToList();
		lstServico.AsParallel().ForAll(item =>
		{
			// Same CPRB flag rule, applied to service items.
			item.ItensServico = itensServico.Where(a => a.Contabil.Faturamento == 1 && a.Contabil.Cprb == 1 && a.EmpresaId == item.EmpresaId && a.Periodo == item.Periodo && a.Lancamento == item.Lancamento).ToList();
		});

		return lstServico.Where(w => w.ItensServico.Count() > 0).ToList();
	}

	public IList<Servico> GetListServicoByEmpresaPeriodoClienteR4080(int empresaId, DateTime periodo, int clienteFornecedorId)
	{
		// The nature-code bounds are exclusive: 20001 passes, while 20000 and 30000 do not; the
		// same item must also have IrpjST above zero.
		return unitOfWork.ServicoRepository.GetAll(w => w.EmpresaId == empresaId && w.Periodo == periodo && w.ClienteFornecedorId == clienteFornecedorId && w.ValorTotal > 0 && w.ItensServico.Count(w => w.IrpjST > 0 && w.NaturezaRendimentoReceita.CodigoNaturezaRendimento > 20000 && w.NaturezaRendimentoReceita.CodigoNaturezaRendimento < 30000) > 0, includeEntities: i =>
																																														i.Include(e => e.ClienteFornecedor).Include(e => e.ItensServico).ThenInclude(s => s.Produto).Include(e => e.ItensServico).ThenInclude(s => s.NaturezaRendimentoReceita)).ToList();
	}

	#region SERVIÇOS-ENTRADA
	public IList<EntradaServico> GetListEntradaServicoByEmpresaPeriodoClienteCNO(int empresaId, DateTime periodo, int clienteFornecedorId, string cno = "")
	{
		// Unlike the sold-services reader, there is no ValorTotal condition; one item with InssST
		// above zero is enough.
		var lst = unitOfWork.EntradaServicoRepository.GetAll(w => w.EmpresaId == empresaId && w.Periodo == periodo && w.ClienteFornecedorId == clienteFornecedorId && w.ItensEntradaServico.Count(w => w.InssST > 0) > 0, includeEntities: i =>
																																															i.Include(e => e.ClienteFornecedor).Include(e => e.ItensEntradaServico).ThenInclude(s => s.Produto)).ToList();

		if (lst.Count > 0)
		{
			// Filtering only runs on a non-empty result; with no records the empty list is
			// returned as is.
			if (!(string.IsNullOrEmpty(cno) || cno.Equals("0")))
			{
				// The stored CNO is reduced with SomenteNumeros before comparing, but cno is
				// compared as passed, so it should already hold digits only.
				lst = lst.Where(w => w.CNO.SomenteNumeros().Equals(cno)).ToList();
			}
			else
			{
				// Without a CNO, only records whose Lancamento is above zero are kept.
				lst = lst.Where(w => w.Lancamento > 0).ToList();
			}
		}

		return lst;
	}

	public IList<EntradaServico> GetListEntradaServicoByEmpresaPeriodoClienteR4010(int empresaId, DateTime periodo, int clienteFornecedorId)
	{
		// An item qualifies on any one of three conditions. The receita-code test is a substring
		// match on the code's text, so any code whose digits contain 3208 passes.
		return unitOfWork.EntradaServicoRepository.GetAll(w => w.EmpresaId == empresaId && w.Periodo == periodo && w.ClienteFornecedorId == clienteFornecedorId && w.ItensEntradaServico.Count(w => w.IrpjST > 0 || w.NaturezaRendimentoReceita.CodigoReceita.ToString().Contains("3208") || w.NaturezaRendimentoReceita.CodigoNaturezaRendimento == 12001) > 0, includeEntities: i =>
																																														i.Include(e => e.ClienteFornecedor).Include(e => e.ItensEntradaServico).ThenInclude(s => s.Produto).Include(e => e.ItensEntradaServico).ThenInclude(s => s.NaturezaRendimentoReceita)).ToList();
	}

	public IList<EntradaServico> GetListEntradaServicoByEmpresaPeriodoClienteR4020(int empresaId, DateTime periodo, int clienteFornecedorId)
	{
		// An item qualifies if any of the IRPJ, CSLL, PIS, COFINS or AgregadoST withholdings is
		// positive, or its nature code is 12001.
		return unitOfWork.EntradaServicoRepository.GetAll(w => w.EmpresaId == empresaId && w.Periodo == periodo && w.ClienteFornecedorId == clienteFornecedorId && w.ItensEntradaServico.Count(w => w.IrpjST > 0 || w.CsllST > 0 || w.PisST > 0 || w.CofinsST > 0 || w.AgregadoST > 0 || w.NaturezaRendimentoReceita.CodigoNaturezaRendimento == 12001) > 0, includeEntities: i =>
																																														i.Include(e => e.ClienteFornecedor).Include(e => e.ItensEntradaServico).ThenInclude(s => s.Produto).Include(e => e.ItensEntradaServico).ThenInclude(s => s.NaturezaRendimentoReceita)).ToList();
	}

	/// <summary>
	/// No item-level filter: every service taken by the company in the period is returned with its
	/// items.
	/// </summary>
	public IList<EntradaServico> GetListEntradaServicoByEmpresaPeriodoAssociacao(int empresaId, DateTime periodo) => unitOfWork.EntradaServicoRepository.GetAll(w => w.EmpresaId == empresaId && w.Periodo == periodo, includeEntities: i => i.Include(e => e.ClienteFornecedor).Include(e => e.ItensEntradaServico)).ToList();
	#endregion

	#endregion
	#endregion

	#region TOTALIZAÇÕES
	/// <summary>
	/// Adds ValorContabil of the items on accounts 161 and 162 over all outgoing records of the
	/// period. Example: items of 100.0 on 161, 50.5 on 162 and 30.0 on 200 give 150.5.
	/// </summary>
	public double GetTotalComercializacaoRuralByEmpresaPeriodo(int empresaId, DateTime periodo) => unitOfWork.SaidaRepository.GetAll(w => w.EmpresaId == empresaId && w.Periodo == periodo, includeEntities: i => i.Include(e => e.ItensSaida)).SelectMany(w => w.ItensSaida.Where(a => a.ContabilId.In(161, 162))).Sum(s => s.ValorContabil);
	#endregion
}
