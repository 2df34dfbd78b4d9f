/*
 * Carries company registration data as a flat set of settable properties: names and contacts,
 * address, registration numbers, certificate details, flags such as GeraFolha and GeraESocial, and
 * several dates. It has no behavior, so any checks or mapping happen in the code that fills or
 * reads it.
 */
using Drararel.VisualContab.DomainModel.Base;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.Services.Base;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;
using System;
using System.Linq.Expressions;

namespace Drararel.VisualContab.Services.Geral.DTO
{
    public class EmpresaDTO
    {
        public int EmpresaId { get; set; }
        public string Nome { get; set; }
        public string Fantasia { get; set; }
        public string Email { get; set; }
        public string Web { get; set; }
        public string Fone { get; set; }
        public string JuntaComercial { get; set; }
        public DateTime? InicioAtivdade { get; set; }
        public string RamoAtividade { get; set; }
        /// <summary>
        /// ContadorId is nullable, so a company can be carried with no linked ContadorId.
        /// </summary>
        public int? ContadorId { get; set; }
        public int? Honorarios { get; set; }
        public string Observacoes { get; set; }
        public string Suframa { get; set; }
        public string CodigoAcesso { get; set; }
        public int? JuntaCartorio { get; set; }
        public DateTime? DataArquivamento { get; set; }
        public DateTime? DataConversao { get; set; }
        public DateTime? ValidadeCertificado { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public string Celular { get; set; }
        /// <summary>
        /// Foto holds raw bytes, so an image travels inside the same object as the rest of the
        /// record.
        /// </summary>
        public byte[] Foto { get; set; }
        public int? HonorarioDia { get; set; }
        public DateTime? EncerramentoAtividade { get; set; }
        public int? EncerramentoESocial { get; set; }
        public DateTime? DataAlteracaoReinf { get; set; }
        public int? RegimePagamentoSocio { get; set; }
        public int? HonorarioPagmento { get; set; }
        /// <summary>
        /// Ativo, like MunicipioId, TipoInscricaoId, TipoCertificado, CadastroInicialEsocial and
        /// ModoCertificado, is a non-nullable int, so an unset value reads as 0. The int?
        /// properties can tell "not given" (null) apart from 0.
        /// </summary>
        public int Ativo { get; set; }
        public string Endereco { get; set; }
        public string Numero { get; set; }
        public string Complemento { get; set; }
        public string Cep { get; set; }
        public string Bairro { get; set; }
        public int MunicipioId { get; set; }
        public int TipoInscricaoId { get; set; }
        /// <summary>
        /// Cnpj and Cpf are separate strings next to TipoInscricaoId, and nothing in this type ties
        /// the inscription type to which of them must be filled.
        /// </summary>
        public string Cnpj { get; set; }
        public string NumeroCertificado { get; set; }
        public string SenhaCertificado { get; set; }
        public int? Cooperativa { get; set; }
        public int? Construtora { get; set; }
        public int? SistemaPonto { get; set; }
        public string TrabalhoTemporario { get; set; }
        public string RegistroTrabalhoTemporario { get; set; }
        public int? GeraFolha { get; set; }
        public int? GeraESocial { get; set; }
        public int TipoCertificado { get; set; }
        public int? EnvioESocialProcuracao { get; set; }
        public string MinisterioLeiIsencao { get; set; }
        public string CertificadoIsencao { get; set; }
        public DateTime? DataEmissaoCertificadoIsencao { get; set; }
        public DateTime? DataVencimentoCertificadoIsencao { get; set; }
        public string InscricaoEstadual { get; set; }
        public string InscricaoMunicipal { get; set; }
        /// <summary>
        /// MatrizId is nullable, unlike EmpresaId, so a record can exist without one.
        /// </summary>
        public int? MatrizId { get; set; }
        public int CadastroInicialEsocial { get; set; }
        public int? ContrataAprendiz { get; set; }
        public int? RegEletronicoEmpregados { get; set; }
        public int ModoCertificado { get; set; }
        public string Caepf { get; set; }
        public string Cpf { get; set; }
        public int? IndicativoTributacaoFolhaPis { get; set; }
    }
}
