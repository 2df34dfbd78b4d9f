/*
 * Maps the SINDICATOS table: the name, registration, address and contact data of one entry, plus a
 * navigation to its Municipio. Each string column carries a MaxLength with a Portuguese error
 * message, so DataAnnotations validation reports oversized input when it runs. The same limits can
 * also set column sizes when the schema is generated from the model.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Drararel.VisualContab.Domain.FolhaPagamento
{
    [Table("SINDICATOS")]
    public class Sindicato
    {
        /// <summary>
        /// Identity means the database generates SindicatoId on insert, so new rows need no key
        /// assigned by the caller.
        /// </summary>
        [Key]
        [Column("SINDICATOID"), DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int SindicatoId { get; set; }

        [MaxLength( 80, ErrorMessage = "O campo Nome deve ter no máximo 80 caracteres.")]
        [Column("NOME")]
        public string Nome { get; set; }


        [MaxLength( 30, ErrorMessage = "O campo Nome abreviado deve ter no máximo 30 caracteres.")]
        [Column("NOMEABREVIADO")]
        public string NomeAbreviado { get; set; }

        /// <summary>
        /// 18 characters fits a punctuated CNPJ, 14 digits plus 4 separators; the 9 allowed for Cep
        /// below likewise fits the 8-digit form with its hyphen.
        /// </summary>
        [MaxLength( 18, ErrorMessage = "O campo Cnpj deve ter no máximo 18 caracteres.")]
        [Column("CNPJ")]
        public string CNPJ { get; set; }

        [MaxLength( 19, ErrorMessage = "O campo codigo entidade deve ter no máximo 19 caracteres.")]
        [Column("CODIGOENTIDADE")]
        public string CodigoEntidade { get; set; }

        [MaxLength( 40, ErrorMessage = "O campo endereço deve ter no máximo 40 caracteres.")]
        [Column("ENDERECO")]
        public string Endereco { get; set; }

        [MaxLength( 5, ErrorMessage = "O campo numero deve ter no máximo 5 caracteres.")]
        [Column("NUMERO")]
        public string Numero { get; set; }

        [MaxLength( 20, ErrorMessage = "O campo complemento deve ter no máximo 20 caracteres.")]
        [Column("COMPLEMENTO")]
        public string Complemento { get; set; }

        [MaxLength( 9, ErrorMessage = "O campo cep deve ter no máximo 9 caracteres.")]
        [Column("CEP")]
        public string Cep { get; set; }

        [MaxLength( 30, ErrorMessage = "O campo bairro deve ter no máximo 30 caracteres.")]
        [Column("BAIRRO")]
        public string Bairro { get; set; }

        [Column("MUNICIPIOID")]
        public int? MunicipioId { get; set; }

        [MaxLength( 60, ErrorMessage = "O campo email deve ter no máximo 60 caracteres.")]
        [Column("EMAIL")]
        public string Email { get; set; }

        [MaxLength( 60, ErrorMessage = "O campo web deve ter no máximo 60 caracteres.")]
        [Column("WEB")]
        public string Web { get; set; }

        [Column("TIPOINSCRICAOID")]
        public int? Tipoinscricaoid { get; set; }

        [MaxLength( 15, ErrorMessage = "O campo fone deve ter no máximo 15 caracteres.")]
        [Column("FONE")]
        public string Fone { get; set; }

        [MaxLength( 15, ErrorMessage = "O campo fax deve ter no máximo 15 caracteres.")]
        [Column("FAX")]
        public string Fax { get; set; }

        [MaxLength( 50, ErrorMessage = "O campo contato deve ter no máximo 50 caracteres.")]
        [Column("CONTATO")]
        public string Contato { get; set; }

        [Column("PATRONAL")]
        public int? Patronal { get; set; }

        /// <summary>
        /// Navigation paired by name with MunicipioId; it is written fully qualified because this
        /// file does not import that namespace.
        /// </summary>
        public virtual Drararel.VisualContab.DomainModel.Geral.Municipio Municipio { get; set; }
    }
}
