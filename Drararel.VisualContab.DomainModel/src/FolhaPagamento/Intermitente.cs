/*
 * Maps one intermittent-work record for a company employee to the INTERMITENTE table, holding its
 * period, an expected payment date, a workday description and a workplace address.
 */
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.DomainModel.Geral;

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento
{
    [Table("INTERMITENTE")]
    public class Intermitente
    {
        #region Propriedades
        [Key]
        [Column("INTERMITENTEID", Order = 00)]
        public int IntermitenteId { get; set; }
        [Column("EMPRESAID", Order = 01)]
        public int EmpresaId { get; set; }
        [Column("FUNCIONARIOID", Order = 02)]        
        public int FuncionarioId { get; set; }
        [Column("CODIGO", Order = 03)]
        public int Codigo { get; set; }
        [Column("INICIO")]
        public DateTime DataInicio { get; set; }
        [Column("FIM")]
        public DateTime DataFim { get; set; }
        [Column("PREVPAGTO")]
        public DateTime? DataPrevisaoPagamento { get; set; }
        [Column("DESCJORNADA")]
        public string DescricaoJornada { get; set; }
        /// <summary>
        /// Nullable, so the workplace indicator, like the address fields below it, may be left
        /// empty.
        /// </summary>
        [Column("INDLOCAL")]
        public int? IndicativoLocalTrabalho { get; set; }
        [Column("CEP")]
        public string Cep { get; set; }
        /// <summary>
        /// Nullable key paired by name with the Logradouro reference below, so that link is
        /// optional; the street name is kept separately as text in Endereco.
        /// </summary>
        [Column("LOGRADOUROID")]
        public int? LogradouroId { get; set; }
        [Column("ENDERECO")]
        public string Endereco { get; set; }
        [Column("NUMERO")]
        public string Numero { get; set; }
        [Column("COMPLEMENTO")]
        public string Complemento { get; set; }
        [Column("BAIRRO")]
        public string Bairro { get; set; }
        /// <summary>
        /// Nullable key paired by name with the Municipio reference, so a record may have no
        /// municipality.
        /// </summary>
        [Column("MUNICIPIOID")]
        public int? MunicipioId { get; set; }
        [Column("DATAALTERACAO")]
        public DateTime? DataAlteracao { get; set; }

        #endregion

        #region Referências

        public virtual Logradouro Logradouro { get; set; }
        public virtual Municipio Municipio { get; set; }

        #endregion


        /// <summary>
        /// The worker link takes its key from the TRABALHADORID column named here rather than from
        /// a property declared in this class.
        /// </summary>
        [ForeignKey("TRABALHADORID")]
        public virtual Trabalhador Trabalhador { get; set; }


    }
}
