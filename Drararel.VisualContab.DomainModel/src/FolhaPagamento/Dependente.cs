/*
 * Maps a DEPENDENTE row tied to a company and a worker, with name, CPF, IR flag, birth, baixa and
 * delivery dates, and a Parentesco link. It holds three worker ids: nullable FuncionarioId and
 * SocioId, and the required TrabalhadorId, which the Trabalhador navigation pairs with by name.
 */
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.DomainModel.Geral;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento
{
    [Table("DEPENDENTE")]
    public class Dependente
    {
        [Key]
        [Column("DEPENDENTEID")]
        public int DependenteId { get; set; }
        
        [Column("EMPRESAID")]
        public int EmpresaId { get; set; }
        
        [Column("FUNCIONARIOID")]
        public int? FuncionarioId { get; set; }
        
        [Column("SOCIOID")]
        public int? SocioId { get; set; }

        [Column("CODIGO")]
        public int Codigo { get; set; }

        [Column("NOME")]
        public string Nome { get; set; }

        [Column("CPF")]
        public string CPF { get; set; }

        /// <summary>
        /// The property is named IRPF but is stored in column IR as an int, not a bool.
        /// </summary>
        [Column("IR")]
        public int IRPF { get; set; }
        
        [Column("DATANASCIMENTO")]
        public DateTime? DataNascimento { get; set; }

        /// <summary>
        /// Null means no baixa date has been recorded; nothing in this class checks it against
        /// DataNascimento.
        /// </summary>
        [Column("DATABAIXA")]
        public DateTime? DataBaixa { get; set; }

        [Column("DATAENTREGA")]
        public DateTime? DataEntrega { get; set; }

        [Column("PARENTESCOID")]
        public int ParentescoId { get; set; }

        /// <summary>
        /// Nullable int flag; the class gives no meaning to null beyond being unset.
        /// </summary>
        [Column("INCAPAZ")]
        public int? Incapaz { get; set; }

        [Column("TRABALHADORID")]
        public int TrabalhadorId { get; set; }

        [Column("CARTORIO")]
        public string Cartorio { get; set; }

        public virtual Trabalhador Trabalhador { get; set; }

        /// <summary>
        /// JsonIgnore keeps this navigation out of System.Text.Json serialization and
        /// deserialization, while ParentescoId is still included.
        /// </summary>
        [JsonIgnore]
        public virtual Parentesco Parentesco { get; set; }
    }
}
