// Stand-in for BoletoNetCore: the types and members that Drararel.Framework.Core.Boletos.Boleto uses,
// so that it compiles. Bank slips, remittance and return files are not produced here: the methods
// that would do so throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.IO;

namespace BoletoNetCore
{
    static class StandIn
    {
        public static NotSupportedException Error(string what) =>
            new NotSupportedException($"BoletoNetCore stand-in: {what} is not available in this build.");
    }

    public enum TipoArquivo { CNAB240, CNAB400 }

    public enum TipoEspecieDocumento { DM }

    public enum TipoCodigoProtesto { SemProtesto, ProtestarCorridos }

    public enum TipoCodigoBaixaDevolucao { NaoBaixarNaoDevolver }

    public class ContaBancaria
    {
        public int CodigoBancoCorrespondente { get; set; }
    }

    public class Beneficiario
    {
        public ContaBancaria ContaBancaria { get; set; } = new ContaBancaria();
    }

    public class Pagador
    {
    }

    public interface IBanco
    {
        Beneficiario Beneficiario { get; set; }
        void FormataBeneficiario();
    }

    public static class Banco
    {
        /// <summary>
        /// Every bank code throws here, whereas BoletoNetCore returns the bank for a code it
        /// supports, so nothing built from Instancia gets past this call.
        /// </summary>
        public static IBanco Instancia(int codigoBanco) => throw StandIn.Error($"bank {codigoBanco}");
    }

    public class Boleto
    {
        public Boleto(IBanco banco)
        {
            Banco = banco;
        }

        public IBanco Banco { get; set; }
        public Pagador Pagador { get; set; }
        public bool ImprimirValoresAuxiliares { get; set; }
        public string NumeroDocumento { get; set; }
        public string NumeroControleParticipante { get; set; }
        public string NossoNumero { get; set; }
        public DateTime DataEmissao { get; set; }
        public DateTime DataVencimento { get; set; }
        public decimal ValorTitulo { get; set; }
        public string Aceite { get; set; }
        public TipoEspecieDocumento EspecieDocumento { get; set; }
        public DateTime DataMulta { get; set; }
        public decimal PercentualMulta { get; set; }
        public decimal ValorMulta { get; set; }
        public DateTime DataDesconto { get; set; }
        public decimal ValorDesconto { get; set; }
        public string MensagemInstrucoesCaixa { get; set; }
        public TipoCodigoProtesto CodigoProtesto { get; set; }
        public int DiasProtesto { get; set; }
        public TipoCodigoBaixaDevolucao CodigoBaixaDevolucao { get; set; }
        public int DiasBaixaDevolucao { get; set; }

        public void ValidarDados() => throw StandIn.Error("slip validation");
    }

    public class Boletos : List<Boleto>
    {
        public IBanco Banco { get; set; }
    }

    public class BoletoBancario
    {
        public IBanco Banco { get; set; }
        public Boleto Boleto { get; set; }
        public bool ExibirDemonstrativo { get; set; }
        public bool MostrarEnderecoBeneficiario { get; set; }
        public bool OcultarInstrucoes { get; set; }
        public bool MostrarCodigoCarteira { get; set; }
        public bool GerarArquivoRemessa { get; set; }

        public string MontaHtmlEmbedded() => throw StandIn.Error("slip HTML");
    }

    public class ArquivoRemessa
    {
        /// <summary>
        /// The bank, file type and number are ignored; GerarArquivoRemessa and LerArquivoRetorno
        /// throw whatever they are given, where BoletoNetCore writes and reads the CNAB files.
        /// </summary>
        public ArquivoRemessa(IBanco banco, TipoArquivo tipoArquivo, int numeroArquivoRemessa)
        {
        }

        public void GerarArquivoRemessa(Boletos boletos, Stream arquivo) => throw StandIn.Error("remittance file");
    }

    public class ArquivoRetorno
    {
        public ArquivoRetorno(IBanco banco, TipoArquivo tipoArquivo)
        {
        }

        public Boletos LerArquivoRetorno(Stream arquivo) => throw StandIn.Error("return file");
    }
}
