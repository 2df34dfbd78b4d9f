 /*
  * Maps one company record to the EMPRESAS table through data-annotation attributes, with one
  * property per column and the Portuguese column names given explicitly. The key is not generated
  * by the database, so callers supply EmpresaId. Nullable types mirror columns that may be empty,
  * while the plain int columns (Ativo, MunicipioId, TipoInscricaoId, CadastroInicialEsocial,
  * ModoCertificado) read 0 on a fresh instance. The navigation properties link to municipality,
  * inscription type, partners, classifications and a parent company through MatrizId. All of them
  * carry JsonIgnore, so serialized output holds only the scalar fields and IdNome.
  */
 using System.ComponentModel.DataAnnotations;
 using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace Drararel.VisualContab.DomainModel.Geral
{
    [Table("EMPRESAS")]
    public class Empresa
    {
        /// <summary>
        /// With DatabaseGeneratedOption.None, the id must be assigned before insert. If it is not,
        /// it is sent as 0.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column("EMPRESAID")]
        public int EmpresaId { get; set; }

        [Column("NOME")]
        public string Nome { get; set; }

        [Column("FANTASIA")]
        public string Fantasia { get; set; }

        [Column("EMAIL")]
        public string Email { get; set; }

        [Column("WEB")]
        public string Web { get; set; }

        [Column("FONE")]
        public string Fone { get; set; }

        [Column("JUNTACOMERCIAL")]
        public string JuntaComercial { get; set; }

        /// <summary>
        /// The property name InicioAtivdade is spelled differently from the INICIOATIVIDADE column,
        /// and LINQ queries must use the property name exactly as written.
        /// </summary>
        [Column("INICIOATIVIDADE")]
        public DateTime? InicioAtivdade { get; set; }

        [Column("RAMOATIVIDADE")]
        public string RamoAtividade { get; set; }

        [Column("CONTADORID")]
        public int? ContadorId { get; set; }

        [Column("HONORARIOS")]
        public int? Honorarios { get; set; }

        [Column("OBSERVACOES")]
        public string Observacoes { get; set; }

        [Column("SUFRAMA")]
        public string Suframa { get; set; }

        [Column("CODIGOACESSO")]
        public string CodigoAcesso { get; set; }

        [Column("JUNTACARTORIO")]
        public int? JuntaCartorio { get; set; }

        [Column("DATAARQUIVAMENTO")]
        public DateTime? DataArquivamento { get; set; }

        [Column("DATACONVERSAO")]
        public DateTime? DataConversao { get; set; }

        [Column("VALIDADECERTIFICADO")]
        public DateTime? ValidadeCertificado { get; set; }
 
        [Column("DATAALTERACAO")]
        public DateTime? DataAlteracao { get; set; }

        [Column("CELULAR")]
        public string Celular { get; set; }

        /// <summary>
        /// The photo is a mapped column, so its bytes are read with every materialized Empresa
        /// unless a query projects it out.
        /// </summary>
        [Column("FOTO")]
        public byte[] Foto { get; set; }

        [Column("HONORARIODIA")]
        public int? HonorarioDia { get; set; }

        [Column("ENCERRAMENTOATIVIDADE")]
        public DateTime? EncerramentoAtividade { get; set; }

        [Column("ENCERRAMENTOESOCIAL")]
        public int? EncerramentoESocial { get; set; }

        [Column("DATAALTERACAOREINF")]
        public DateTime? DataAlteracaoReinf { get; set; }

        [Column("REGIMEPGTOSOCIO")]
        public int? RegimePagamentoSocio { get; set; }

        [Column("HONORARIOREGIMEPGTO")]
        public int? HonorarioPagmento { get; set; }

        /// <summary>
        /// Ativo is an int flag rather than a bool and is non-nullable, so a new instance starts at
        /// 0.
        /// </summary>
        [Column("ATIVO")]
        public int Ativo { get; set; }

        [Column("ENDERECO")]
        public string Endereco { get; set; }

        [Column("NUMERO")]
        public string Numero { get; set; }

        [Column("COMPLEMENTO")]
        public string Complemento { get; set; }

        [Column("CEP")]
        public string Cep { get; set; }

        [Column("BAIRRO")]
        public string Bairro { get; set; }

        /// <summary>
        /// By naming convention, this is the foreign key for the Municipio navigation below. Being
        /// non-nullable, it makes that link required.
        /// </summary>
        [Column("MUNICIPIOID")]
        public int MunicipioId { get; set; }

        [Column("TIPOINSCRICAOID")]
        public int TipoInscricaoId { get; set; }

        [Column("CNPJ")]
        public string Cnpj { get; set; }

        [Column("NUMEROCERTIFICADO")]
        public string NumeroCertificado { get; set; }

        [Column("SENHACERTIFICADO")]
        public string SenhaCertificado { get; set; }

        [Column("COOPERATIVA")]
        public int? Cooperativa { get; set; }

        [Column("CONSTRUTORA")]
        public int? Construtora { get; set; }

        [Column("SISTEMAPONTO")]
        public int? SistemaPonto { get; set; }

        [Column("TRABALHOTEMPORARIO")]
        public string TrabalhoTemporario { get; set; }

        [Column("REGISTROTRABALHOTEMPORARIO")]
        public string RegistroTrabalhoTemporario { get; set; }

        [Column("GERAFOLHA")]
        public int? GeraFolha { get; set; }

        [Column("GERAESOCIAL")]
        public int? GeraESocial { get; set; }

        [Column("TIPOCERTIFICADO")]
        public int? TipoCertificado { get; set; }

        [Column("ENVIOESOCIALPROCURACAO")]
        public int? EnvioESocialProcuracao { get; set; }

        [Column("MINLEIISENCAO")]
        public string MinisterioLeiIsencao { get; set; }

        [Column("CERTIFICADOISENCAO")]
        public string CertificadoIsencao { get; set; }

        [Column("DATAEMISSAOCERTIFICADOISENCAO")]
        public DateTime? DataEmissaoCertificadoIsencao { get; set; }

        [Column("DATAVENCTOCERTIFICADOISENCAO")]
        public DateTime? DataVencimentoCertificadoIsencao { get; set; }

        [Column("IE")]
        public string InscricaoEstadual { get; set; }

        [Column("IM")]
        public string InscricaoMunicipal { get; set; }

        /// <summary>
        /// A nullable self-reference, bound explicitly by the ForeignKey attribute on Matriz. Null
        /// means the company has no parent company.
        /// </summary>
        [Column("MATRIZID")]
        public int? MatrizId { get; set; }

        [Column("CADINIESOCIAL")]
        public int CadastroInicialEsocial { get; set; }

        [Column("CONTRATAAPRENDIZ")]
        public int? ContrataAprendiz { get; set; }

        [Column("REGELETRONICOEMPREGADOS")]
        public int? RegEletronicoEmpregados { get; set; }

        [Column("MODOCERTIFICADO")]
        public int ModoCertificado { get; set; }

        [Column("CAEPF")]
        public string Caepf { get; set; }

        [Column("CPF")]
        public string Cpf { get; set; }

        [Column("INDICATIVOTRIBUTACAOFOLHAPIS")]
        public int? IndicativoTributacaoFolhaPis { get; set; }

        /// <summary>
        /// Builds the id, then " - ", then Nome with every "/" turned into "_". For example, id 12
        /// with Nome "A/B" gives "12 - A_B". It throws if Nome is null. Having no setter, it is
        /// left unmapped by EF and is still serialized.
        /// </summary>
        public string IdNome => this.EmpresaId.ToString() + " - " + this.Nome.Replace(@"/", "_");



        /// <summary>
        /// JsonIgnore on every navigation stops serializers from walking into related entities,
        /// including the Matriz chain back to Empresa.
        /// </summary>
        [JsonIgnore]
        public virtual Municipio Municipio { get; set; }
        [JsonIgnore]
        public virtual TipoInscricao TipoInscricao { get; set; }
        /// <summary>
        /// Both collections hold rows whose EmpresaId points at this company.
        /// </summary>
        [JsonIgnore]
        public virtual ICollection<Socio> Socios { get; set; }
        [JsonIgnore]
        public virtual ICollection<Enquadramento> Enquadramentos { get; set; }

        /// <summary>
        /// The attribute names MatrizId as the key column for this self-referencing link.
        /// </summary>
        [ForeignKey("MatrizId"), JsonIgnore]
        public virtual Empresa Matriz { get; set; }
    }
}
