namespace Drararel.VisualContab.DomainModel.Geral
{
    /// <summary>
    /// Not mapped to a table; the password is held here as plain text.
    /// </summary>
    public class Certificado
    {
        /// <summary>
        /// Tipo do certificado utilizado para a assinatura.
        /// </summary>
        public int TipoCertificado { get; set; }

        /// <summary>
        /// Número do certificado utilizado para a assinatura.
        /// </summary>
        public string NumeroCertificado { get; set; }

        /// <summary>
        /// Senha do certificado informado.
        /// </summary>
        public string SenhaCertificado { get; set; }

        /// <summary>
        /// Modo de operação do certificado (A1 ou A3).
        /// </summary>
        public int ModoCertificado { get; set; }
    }
}
