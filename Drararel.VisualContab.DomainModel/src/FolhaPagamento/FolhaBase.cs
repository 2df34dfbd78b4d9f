using Drararel.Framework.Core.Extensions;
using Drararel.VisualContab.DomainModel.FolhaPagamento.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento
{
    /// <summary>
    /// Base for payroll calculations over any event type T implementing IFolha. Net value is always
    /// the sum of Provento minus the sum of Desconto over the chosen events, rounded to 2 decimals.
    /// </summary>
    public abstract class FolhaBase<T>
           where T : IFolha
    {

        #region Cálculos Folha

        /// <summary>
        /// Calcula o valor líquido da folha de pagamento
        /// </summary>
        /// <param name="folha"></param>
        /// <returns></returns>
        public virtual double CalcularValorLiquido(IList<T> folha, bool feriasAntiga = false)
        {
            // 591 is the severance net event. 592 is excluded too only when feriasAntiga is true;
            // otherwise it counts toward the net.
            int[] liquidos = { 591, 592 };

            if (!feriasAntiga)
            {
                liquidos = liquidos.Where(w => w != 592).ToArray();
            }

            // Both sums run over this lazy filter, so the filter is evaluated twice. An empty list
            // yields 0.
            IEnumerable<T> lstEventosConsiderados = folha.Where(w => !w.EventoId.In(liquidos));
            var valor = (lstEventosConsiderados.Sum(a => a.Provento) - lstEventosConsiderados.Sum(a => a.Desconto));
            // Math.Round uses banker's rounding by default, so 10.125 becomes 10.12, not 10.13.
            return Math.Round(valor, 2);
        }

        /// <summary>
        /// Calcula o valor líquido da folha de pagamento
        /// </summary>
        /// <param name="folha"></param>
        /// <param name="feriasId">passar p zero para valores em aberto</param>
        /// <returns></returns>
        public virtual double CalcularValorLiquido(IList<T> folha, int feriasId)
        {
            // Only events whose FeriasId equals the given value count. Passing zero selects open
            // events, per the parameter doc.
            IEnumerable<T> lstEventosConsiderados = folha.Where(w => w.FeriasId == feriasId);
            var valor = (lstEventosConsiderados.Sum(a => a.Provento) - lstEventosConsiderados.Sum(a => a.Desconto));
            return Math.Round(valor, 2);
        }

        /// <summary>
        /// Calcula o valor líquido da folha de pagamento
        /// </summary>
        /// <param name="folha"></param>
        /// <param name="removerRetencaoIr">Parametro para verificar se remove ou não eventos que são de retenção de irrf</param>
        /// <param name="lstEventosFolhaComplementar">Eventos de folha complementar em que a geração se da no próximo pagamento</param>
        /// <returns></returns>
        public virtual double CalcularValorLiquido(IList<T> folha, int[] lstEventosFolhaComplementar, bool removerRetencaoIr = false)
        {
            // No allocation object and no thirteenth-salary list are passed. The simplified rubric
            // is removed by default, and IRRF withholding only if the caller asks.
            IList<T> lstEventosConsiderados = ObterEventosFolha(folha, lstEventosFolhaComplementar, null, removerRetencaoIrrf: removerRetencaoIr);

            var valor = (lstEventosConsiderados.Sum(a => a.Provento) - lstEventosConsiderados.Sum(a => a.Desconto));

            return Math.Round(valor, 2);
        }

        /// <summary>
        /// Calcula o valor líquido da folha de pagamento
        /// </summary>
        /// <param name="eventosAlocacaoMensal"></param>
        /// <param name="eventosComplementar">Eventos de folha complementar em que a geração se da no próximo pagamento</param>
        /// <param name="eventosDecimoTerceiro">Eventos de decimo terceiro</param>
        /// <param name="objeto">Objeto vindo da alocação</param>
        /// <returns></returns>
        public double CalcularValorLiquido(IList<T> eventosAlocacaoMensal, int[] eventosComplementar, int[] eventosDecimoTerceiro, object objeto)
        {
            // IRRF withholding is kept here, since the default false applies. The simplified
            // rubric is still removed by default.
            IList<T> lstEventosConsiderados = ObterEventosFolha(eventosAlocacaoMensal, eventosComplementar, objeto, eventosDecimoTerceiro);

            var valor = (lstEventosConsiderados.Sum(a => a.Provento) - lstEventosConsiderados.Sum(a => a.Desconto));

            return Math.Round(valor, 2);
        }

        /// <summary>
        /// Obtém eventos de retenção IRRF da folha de pagamento
        /// </summary>
        /// <param name="folha"></param>
        /// <returns></returns>
        public IList<T> ObterEventosRetencaoIRRF(IList<T> folha)
        {
            // These are IrrfESocial codes, not event ids. Events are matched through w.Evento, so
            // a null Evento throws.
            int[] lstIrrfESocialNaoEnviar = { 31, 32, 33, 34, 35, 51, 52, 53, 54, 55, 81, 82, 83 };

            return folha.Where(w => w.Evento.IrrfESocial.In(lstIrrfESocialNaoEnviar)).ToList();
        }

        /// <summary>
        /// Obtém eventos rubrica de simplificado
        /// </summary>
        /// <param name="folha"></param>
        /// <returns></returns>
        public IList<T> ObterEventosRubricaSimplificado(IList<T> folha)
        {
            // These match Evento.RubricaId, not EventoId.
            int[] lstRubricas = { 1801, 9220 };

            return folha.Where(w => w.Evento.RubricaId.In(lstRubricas)).ToList();
        }

        /// <summary>
        /// Obtém eventos de contribuinte individual e bolsistas
        /// </summary>
        /// <param name="folha"></param>
        /// <returns></returns>
        private IList<T> ObterEventosContribuinteIndividualEBolsistas(IList<T> folha)
        {
            // These match Evento.InssESocial codes.
            int[] lstIncCP = { 25, 26, 51 };

            return folha.Where(w => w.Evento.InssESocial.In(lstIncCP)).ToList();
        }
       
        /// <summary>
        /// Obtém eventos da folha, dependendo do que foi passado para o parametro, pode ser da folha de pagamento ou alocação
        /// </summary>
        /// <param name="folha"></param>
        /// <param name="lstEventosFolhaComplementar">Eventos de folha complementar em que a geração se da no próximo pagamento</param>
        /// <param name="lstEventosDecimoTerceiro">Eventos de 13º</param>
        /// <param name="removerRetencaoIrrf">se tiver retenção de irrf remove</param>
        /// <param name="removerRubricaSimplificado">se tiver rubrica simplificado remove</param>
        /// <param name="removerEventosContribuinteIndividualEBolsistas">se tiver contribuinte individual ou bolsista remove</param>
        /// <returns></returns>
        public virtual IList<T> ObterEventosFolha(IList<T> folha, int[] lstEventosFolhaComplementar, object objeto, int[] lstEventosDecimoTerceiro = null, bool removerRetencaoIrrf = false, bool removerRubricaSimplificado = true, bool removerEventosContribuinteIndividualEBolsistas = false)
        {
            // This first allocation is replaced at once. The ToList copy is what matters: removals
            // must not touch the caller's list.
            IList<T> lstEventos = new List<T>();
            lstEventos = folha.ToList();

            //se algum tem eventos de retenção remove
            if (removerRetencaoIrrf)
            {
                // Each removal step searches the already reduced copy, so later filters only see
                // what survived earlier ones.
                foreach (var exclui in ObterEventosRetencaoIRRF(lstEventos))
                {
                    // List.Remove drops only the first match by Equals. With reference equality
                    // this is the exact instance found.
                    lstEventos.Remove(exclui);
                }
            }

            //rubrica simplificado remove
            if (removerRubricaSimplificado)
            {
                foreach (var exclui in ObterEventosRubricaSimplificado(lstEventos))
                {
                    lstEventos.Remove(exclui);
                }
            }

            //contribuinte individual e bolsista remove
            if (removerEventosContribuinteIndividualEBolsistas)
            {
                foreach (var exclui in ObterEventosContribuinteIndividualEBolsistas(lstEventos))
                {
                    lstEventos.Remove(exclui);
                }
            }
            //Eventos de folha complementar remove
            if (lstEventosFolhaComplementar != null)
            {
                foreach (var exclui in ObterEventoFolhaComplementar(folha, lstEventosFolhaComplementar))
                {
                    lstEventos.Remove(exclui);
                }
            }

            //Evento de 13º remove
            foreach (var exclui in ObterEventoDecimoTerceiro(folha, lstEventosDecimoTerceiro))
            {
                // lstEventosDecimoTerceiro may be null by default, and it is passed straight into
                // In, which needs a value here.
                lstEventos.Remove(exclui);
            }

            //remove eventos de liquido da rescisão
            foreach (var exclui in ObterEventoLiquidoRescisao(folha))
            {
                // Severance net (591) is always excluded, whatever the flags.
                lstEventos.Remove(exclui);
            }

            //remove eventos de INSS negativo
            foreach (var exclui in ObterEventoINSSNegativo(folha))
            {
                // Events 501 and 505 with negative Desconto are always excluded. Their amounts are
                // folded into vacation elsewhere, in ObterEventoFerias.
                lstEventos.Remove(exclui);
            }

            return lstEventos;
        }

        /// <summary>
        /// Obtém eventos pensão alimenticia
        /// </summary>
        /// <param name="folha"></param>
        /// <returns></returns>
        public IList<T> ObterEventosPensaoAlimenticia(IList<T> folha)
        {
            // Alimony is matched by EventoId. 530 and 538 also appear in the thirteenth-salary
            // list.
            int[] lstEventosPensaoAlimenticia = { 527, 528, 529, 530, 538 };
            return folha.Where(w => w.EventoId.In(lstEventosPensaoAlimenticia)).ToList();
        }

        /// <summary>
        /// Calcula o valor líquido da folha de pagamento de adiantamento
        /// </summary>
        /// <param name="folha"></param>
        /// <returns></returns>
        public double CalcularValorLiquidoAdiantamento(IList<T> folha)
        {
            // No filtering is done: every event passed in counts toward the advance net.
            var valor = (folha.Sum(a => a.Provento) - folha.Sum(a => a.Desconto));
            return Math.Round(valor, 2);
        }

        /// <summary>
        /// Obtém eventos de adiantamento
        /// </summary>
        /// <param name="folha"></param>
        /// <returns></returns>
        public IList<T> ObterEventosAdiantamento(IList<T> folha, Evento eventoAdiantamento, object tipo)
        {
            int[] lstEventosAdiantamento = { 521, 523 };

            // Events 521 and 523 are collapsed into one event whose Provento is the sum of their
            // Desconto.
            List<T> lstEventosFiltrados = folha.Where(w => w.EventoId.In(lstEventosAdiantamento)).ToList();
            double valorTotalEventos = lstEventosFiltrados.Sum(s => s.Desconto);

            IList<T> lstEventosTotalizados = new List<T>();

            if (lstEventosFiltrados != null && lstEventosFiltrados.Count > 0)
            {
                // tipo receives the totalised values and must be an IFolha.
                IFolha eventoAgrupado = (IFolha)tipo;

                // The filtered events are left untouched. Example: discounts of 100 and 50 become
                // one event 121 with Provento 150.
                eventoAgrupado.Evento = eventoAdiantamento;
                eventoAgrupado.Desconto = 0;
                eventoAgrupado.Provento = valorTotalEventos;
                eventoAgrupado.EventoId = 121;
                eventoAgrupado.FeriasId = lstEventosFiltrados[0].FeriasId;
                lstEventosTotalizados.Add((T)eventoAgrupado);
            }

            IList<T> lstEventoIrrf = ObterEventoIrrfAdiantamento(folha);
            if (lstEventoIrrf != null && lstEventoIrrf.Count > 0)
            {
                // Only the first IRRF advance event (508) is added. Any others are dropped.
                lstEventosTotalizados.Add(lstEventoIrrf[0]);
            }

            return lstEventosTotalizados;
        }

        /// <summary>
        /// Obtém eventos de irrf de adiantamento.
        /// </summary>
        /// <param name="folha"></param>
        /// <returns></returns>
        public IList<T> ObterEventoIrrfAdiantamento(IList<T> folha)
        {
            int[] lstIrrfAdiantamento = { 508 };

            return folha.Where(w => w.EventoId.In(lstIrrfAdiantamento)).ToList();
        }

        /// <summary>
        /// Obtém eventos de PLR
        /// </summary>
        /// <param name="folha"></param>
        /// <returns></returns>
        public IList<T> ObterEventoPLR(IList<T> folha)
        {
            // PLR is matched by event ids 50 and 510.
            int[] lstEventosPLR = { 50, 510 };

            return folha.Where(w => w.EventoId.In(lstEventosPLR)).ToList();
        }

        /// <summary>
        /// Obtém eventos de folha complementar
        /// </summary>
        /// <param name="folha"></param>
        /// <returns></returns>
        public IList<T> ObterEventoFolhaComplementar(IList<T> folha, int[] lstEventosFolhaComplementar)
        {
            return folha.Where(w => w.EventoId.In(lstEventosFolhaComplementar)).ToList();
        }

        /// <summary>
        /// Obtém evento de férias
        /// </summary>
        /// <param name="folha"></param>
        /// <param name="objeto">Objeto que pode ser folha ou alocação.</param>
        /// <returns></returns>
        public IList<T> ObterEventoFerias(IList<T> folha, object objeto, bool agruparEventoINSSNegativo = false)
        {
            // Vacation means events flagged Ferias == 1 on their Evento, plus event 592 regardless
            // of the flag.
            List<T> lstFerias = folha.Where(w => w.Evento.Ferias.GetValueOrDefault() == 1 || w.EventoId == 592).ToList();

            if (agruparEventoINSSNegativo)
            {
                double somatorioFeriasINSSNegativo = 0;
                // Event 505 may be absent, leaving this as default(T).
                T feriasLiquido = lstFerias.Where(w => w.EventoId == 505).FirstOrDefault();

                foreach (var evento in ObterEventoINSSNegativo(folha))
                {
                    // Negative INSS discounts are taken from the whole folha, not only from
                    // vacation events, and summed as absolute values.
                    somatorioFeriasINSSNegativo += Math.Abs(evento.Desconto);
                }

                if (somatorioFeriasINSSNegativo > 0 && feriasLiquido != null)
                {
                    // This applies only when 505 was found.
                    lstFerias.Remove(feriasLiquido);
                    IFolha eventoAgrupado = (IFolha)objeto;

                    // objeto receives the 505 values; the 505 event itself is left untouched.
                    // Example: Desconto 300 with negative INSS of -40 becomes 260.
                    eventoAgrupado.Evento = feriasLiquido.Evento;
                    eventoAgrupado.Desconto = feriasLiquido.Desconto - somatorioFeriasINSSNegativo;
                    eventoAgrupado.Provento = feriasLiquido.Provento;
                    eventoAgrupado.EventoId = feriasLiquido.EventoId;
                    eventoAgrupado.FeriasId = feriasLiquido.FeriasId;

                    // The adjusted event replaces the 505 event and ends up last in the list.
                    lstFerias.Add((T)eventoAgrupado);
                }
            }

            return lstFerias;
        }

        /// <summary>
        /// Obtém eventos de liquido da rescisão
        /// </summary>
        /// <param name="folha"></param>
        /// <returns></returns>
        public IList<T> ObterEventoLiquidoRescisao(IList<T> folha)
        {
            int[] lstEventosLiquido = { 591 };

            return folha.Where(w => w.EventoId.In(lstEventosLiquido)).ToList();
        }

        /// <summary>
        /// Obtém evento de inss negativo
        /// </summary>
        /// <param name="folha"></param>
        /// <returns></returns>
        private IList<T> ObterEventoINSSNegativo(IList<T> folha)
        {
            int[] lstEventosINSS = { 501, 505 };
            // Only 501 and 505 with Desconto below zero qualify. Zero or positive discounts are
            // kept.
            var lst = folha.Where(w => w.EventoId.In(lstEventosINSS) && w.Desconto < 0);
            return lst.ToList();
        }

        /// <summary>
        /// Obtém evento de Decimo Terceiro
        /// </summary>
        /// <param name="alocacao"></param>
        /// <returns></returns>
        public IList<T> ObterEventoDecimoTerceiro(IList<T> alocacao, int[] lstEventosParametroDecimoTerceiro)
        {
            // The leading-zero literals are plain decimal 62 and 63, not octal. 530 and 538 are
            // listed twice, which has no effect on In.
            int[] listaEventosDecimoTerceiro = { 062, 530, 538, 063, 065, 066, 503, 530, 538, 545, 546, 561, 562, 564, 581 };
            // An event must be in both the fixed list and the caller's list, so an empty parameter
            // list selects nothing.
            return alocacao.Where(w => w.EventoId.In(listaEventosDecimoTerceiro) && w.EventoId.In(lstEventosParametroDecimoTerceiro)).ToList();
        }

        #endregion
    }
}
