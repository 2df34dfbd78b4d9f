/*
 * Turns payment-slip input records into BoletoNetCore slips, renders them to embedded HTML, writes
 * remittance files and reads return files. GerarBoleto and BoletoHtml both pass each DadosBoleto
 * through the private Map, which builds a validated library Boleto. GerarBoleto also writes the
 * whole batch to one remittance stream, while BoletoHtml renders a single slip on its own. Every
 * entry point resolves the bank with Banco.Instancia from the beneficiary's
 * CodigoBancoCorrespondente, then attaches and formats the beneficiary before using it.
 * ResultadoBoleto returns the remittance stream together with the HTML of each slip.
 */
using BoletoNetCore;
using System;
using System.Collections.Generic;
using System.IO;

namespace Drararel.Framework.Core.Boletos
{
    public class Boleto
    {
        /// <summary>
        /// Maps each input into a library boleto, writes all of them into a single remittance
        /// stream, then renders each one to HTML. The returned DadosBoletos holds only Beneficiario
        /// and Html per slip, in input order. No other input field is copied back.
        /// </summary>
        public static ResultadoBoleto GerarBoleto(Beneficiario beneficiario, List<DadosBoleto> dadosBoletos, TipoArquivo tipoArquivoRemessa, int arquivoInt)
        {
            var resultadoBoleto = new ResultadoBoleto();

            var boletos = new BoletoNetCore.Boletos();
            // The batch bank comes from the beneficiary passed here; Map separately resolves a
            // bank for each slip from that slip's own Beneficiario.
            boletos.Banco = Banco.Instancia(beneficiario.ContaBancaria.CodigoBancoCorrespondente);
            boletos.Banco.Beneficiario = beneficiario;
            boletos.Banco.FormataBeneficiario();

            foreach (var dadosBoleto in dadosBoletos)
            {
                var boleto = Map(dadosBoleto);
                boletos.Add(boleto);
            }

            // The stream is not disposed here; ownership passes to the caller through
            // ResultadoBoleto.Remessa.
            var ms = new MemoryStream();

            //remessas
            var arquivoRemessa = new ArquivoRemessa(boletos.Banco, tipoArquivoRemessa, arquivoInt);
            // The remittance is written before any HTML, so an exception here returns no result at
            // all.
            arquivoRemessa.GerarArquivoRemessa(boletos, ms);
            resultadoBoleto.Remessa = ms;

            resultadoBoleto.DadosBoletos = new List<DadosBoleto>();
            foreach (var boleto in boletos)
            {
                // Unlike BoletoHtml, no Banco or display flags are set on this instance, so the
                // library's defaults apply.
                BoletoBancario boletoBancario = new BoletoBancario();
                boletoBancario.Boleto = boleto;

                var htmlEmbedded = boletoBancario.MontaHtmlEmbedded();
                resultadoBoleto.DadosBoletos.Add(new DadosBoleto()
                {
                    Beneficiario = beneficiario,
                    Html = htmlEmbedded
                });
            }

            return resultadoBoleto;
        }

        /// <summary>
        /// Lê o arquivo de retorno informado.
        /// </summary>
        public static BoletoNetCore.Boletos LerArquivoRetorno(Beneficiario beneficiario, TipoArquivo tipoArquivoRemessa, Stream stream)
        {
            var boletos = new BoletoNetCore.Boletos();
            var banco = Banco.Instancia(beneficiario.ContaBancaria.CodigoBancoCorrespondente);
            boletos.Banco = banco;
            boletos.Banco.Beneficiario = beneficiario;
            boletos.Banco.FormataBeneficiario();

            // The return file is parsed with the bank resolved from the given beneficiary, and the
            // boletos it yields are returned as is.
            var arquivoRetorno = new ArquivoRetorno(banco, tipoArquivoRemessa);
            var boletosRetorno = arquivoRetorno.LerArquivoRetorno(stream);
            return boletosRetorno;
        }

        /// <summary>
        /// Renders one slip to HTML without producing a remittance. Its bank is resolved from the
        /// slip's own Beneficiario, and the flags below switch on the demonstrativo, the
        /// beneficiary address, the instructions and the carteira code.
        /// </summary>
        public static String BoletoHtml(DadosBoleto dadosBoleto)
        {
            var boleto = Map(dadosBoleto);

            BoletoBancario boletoBancario = new BoletoBancario();
            boletoBancario.Banco = Banco.Instancia(dadosBoleto.Beneficiario.ContaBancaria.CodigoBancoCorrespondente);

            boletoBancario.ExibirDemonstrativo = true;
            boletoBancario.MostrarEnderecoBeneficiario = true;
            boletoBancario.OcultarInstrucoes = false;
            boletoBancario.MostrarCodigoCarteira = true;
            boletoBancario.GerarArquivoRemessa = true;

            boletoBancario.Boleto = boleto;

            var htmlEmbedded = boletoBancario.MontaHtmlEmbedded();
            return htmlEmbedded;
        }

        /// <summary>
        /// Builds a library boleto from the input with species fixed to DM. The cashier
        /// instructions are assembled from the fine, the discount and the free message, in that
        /// order. ValidarDados runs last, so the library checks the data before the slip is
        /// returned.
        /// </summary>
        private static BoletoNetCore.Boleto Map(DadosBoleto dadosBoleto)
        {
            var banco = Banco.Instancia(dadosBoleto.Beneficiario.ContaBancaria.CodigoBancoCorrespondente);
            banco.Beneficiario = dadosBoleto.Beneficiario;

            var boleto = new BoletoNetCore.Boleto(banco);

            boleto.ImprimirValoresAuxiliares = true;

            boleto.Banco.Beneficiario = dadosBoleto.Beneficiario;
            boleto.Banco.FormataBeneficiario();
            boleto.Pagador = dadosBoleto.Pagador;

            boleto.NumeroDocumento = dadosBoleto.NumeroDocumento;
            boleto.NumeroControleParticipante = dadosBoleto.NumeroControleParticipante;
            boleto.NossoNumero = dadosBoleto.NossoNumero;

            boleto.DataEmissao = dadosBoleto.Emissao;
            boleto.DataVencimento = dadosBoleto.Vencimento;
            boleto.ValorTitulo = dadosBoleto.Valor;
            boleto.Aceite = dadosBoleto.Aceite;
            boleto.EspecieDocumento = TipoEspecieDocumento.DM;

            // Multa only acts as a switch; the amount comes from PercentualMulta. For example,
            // Valor 200 and PercentualMulta 2 give ValorMulta 200 * 2 / 100 = 4.
            if (dadosBoleto.Multa > 0)
            {
                boleto.DataMulta = dadosBoleto.DataMulta;
                boleto.PercentualMulta = dadosBoleto.PercentualMulta;
                boleto.ValorMulta = boleto.ValorTitulo * boleto.PercentualMulta / 100;

                boleto.MensagemInstrucoesCaixa = $"Cobrar Multa de {boleto.ValorMulta} após o vencimento.";
            }

            if (dadosBoleto.ValorDesconto > 0)
            {
                boleto.DataDesconto = dadosBoleto.DataDesconto;
                boleto.ValorDesconto = dadosBoleto.ValorDesconto;
                // The text is appended with no separator after the fine message; when there is no
                // fine, it begins the instructions.
                boleto.MensagemInstrucoesCaixa += $"Desconto de {boleto.ValorDesconto} até {boleto.DataDesconto}.";
            }

            // The free-text message always goes last, directly after any fine or discount text.
            boleto.MensagemInstrucoesCaixa += dadosBoleto.Mensagem;

            boleto.ImprimirValoresAuxiliares = true;
            // Zero days selects SemProtesto. Any other value, such as 5, selects
            // ProtestarCorridos, and DiasProtesto below carries the 5.
            boleto.CodigoProtesto = dadosBoleto.DiasProtesto == 0 ? TipoCodigoProtesto.SemProtesto : TipoCodigoProtesto.ProtestarCorridos;
            boleto.DiasProtesto = dadosBoleto.DiasProtesto;

            // Every slip is fixed to no write-off or return, with zero days.
            boleto.CodigoBaixaDevolucao = TipoCodigoBaixaDevolucao.NaoBaixarNaoDevolver;
            boleto.DiasBaixaDevolucao = 0;

            boleto.ValidarDados();


            return boleto;
        }
    }

    /// <summary>
    /// Serves both as Map's input and as GerarBoleto's output, where only Beneficiario and Html are
    /// filled. CodigoBanco is not read here; the bank always comes from Beneficiario.ContaBancaria.
    /// </summary>
    public class DadosBoleto
    {
        public int CodigoBanco { get; set; }
        public Beneficiario Beneficiario { get; set; }
        public Pagador Pagador { get; set; }
        public string NumeroDocumento { get; set; }

        public string NumeroControleParticipante { get; set; } = "123";

        public string NossoNumero { get; set; }

        public decimal Valor { get; set; }
        public DateTime Vencimento { get; set; }
        public DateTime Emissao { get; set; }

        public decimal ValorDesconto { get; set; }
        public DateTime DataDesconto { get; set; }

        public decimal Multa { get; set; }
        public DateTime DataMulta { get; set; }
        public decimal PercentualMulta { get; set; }

        public int DiasProtesto { get; set; }

        public string Aceite { get; set; } = "N";

        public string Html { get; set; }

        public string Mensagem { get; set; }
    }

    public class ResultadoBoleto
    {
        /// <summary>
        /// Holds the remittance bytes written by GerarBoleto; the caller is responsible for
        /// disposing the stream.
        /// </summary>
        public MemoryStream Remessa { get; set; }
        public List<DadosBoleto> DadosBoletos { get; set; }
    }
}
