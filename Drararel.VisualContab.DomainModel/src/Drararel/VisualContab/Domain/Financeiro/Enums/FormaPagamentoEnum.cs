/*
 * Nests two enums that share the values 80 and 82, so Pagamento and Pagar, or Recebimento and
 * Receber, are equal once cast to int.
 */
namespace Drararel.VisualContab.Domain.Financeiro.Enums
{
    public class FinanceiroBaixaEnum
    {
        public enum TipoBaixa
        {
            Pagamento = 80,
            Recebimento = 82
        }
    }
    public class FinanceiroEnum
    {
        public enum TipoFinanceiro
        {
            Pagar = 80,
            Receber = 82
        }
    }

}
