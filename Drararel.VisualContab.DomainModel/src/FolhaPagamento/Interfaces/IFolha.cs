namespace Drararel.VisualContab.DomainModel.FolhaPagamento.Interfaces
{
    /// <summary>
    /// One payroll line as FolhaBase&lt;T&gt; reads and rewrites it: the event, its earning and
    /// deduction, and the vacation it belongs to (null when none).
    /// </summary>
    public interface IFolha
    {
        int EventoId { get; set; }
        Evento Evento { get; set; }
        double Provento { get; set; }
        double Desconto { get; set; }
        int? FeriasId { get; set; }
    }
}
