/*
 * Builds the contract blocks of eSocial event models from payroll worker, salary and company
 * records. ObterAlteracaoContratual picks the salary record that describes a contract change. It
 * then calls ObterInformacaoRegimeTrabalhista and passes that block's journey regime into
 * ObterInformacaoContrato, so those two calls must keep that order. A true alteration flag, passed
 * down to both builders, leaves out admission-only data: admission type, the FGTS option, the
 * assurance clause and temporary-work details. The remaining helpers each build one model
 * (address, foreign status, disability, birth, dependents) from the values passed in.
 */
using System.Collections.Generic;
using System.Linq;
using Drararel.Framework.Core.Extensions;
using Drararel.Framework.Core.Utils;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.eSocial.S2200;
using Drararel.VisualContab.DomainModel.eSocial.S2206;
using Drararel.VisualContab.DomainModel.Geral;
using Microsoft.AspNetCore.Http;
using System;
using Microsoft.Extensions.DependencyInjection;
using Drararel.Framework.Utils;
using Drararel.VisualContab.DataAccess.EntityFramework;
using Salario = Drararel.VisualContab.DomainModel.FolhaPagamento.Salario;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public partial class TransmissaoHelper
    {
        /// <summary>
        /// Fills the event date and a fixed regime code of 1. It then works out a start date for
        /// the blue rule, chooses the salary record that drives the change, and builds both
        /// contract blocks from that salary.
        /// </summary>
        public static AlteracaoContratual ObterAlteracaoContratual(ESocialControle eSocialControle,  Domain.FolhaPagamento.Trabalhador funcionario, DomainModel.Geral.Empresa empresa)
        {
            var alteracao = new AlteracaoContratual();
            alteracao.DataAlteracao = eSocialControle.DataEvento;
            alteracao.Vinculo.TipoRegimePrevidencia = 1;
            DateTime dataInicioEsocial;
            // In production the cutoff is a single fixed date. In other environments it depends on
            // the company's tax classification, so the same worker can fall under the blue rule in
            // one environment and not in another.
            if (eSocialControle.TipoAmbiente == 1) //Parte final da regra vermelha do item 4.1 do mnual
                                                   //deve-se acrescentar a condição do ambiente igual a produção, para que exija a regra azul, vai de acordo com
                                                   //regra implementada na DLL de geração de XML do eSocial e também com o nosso CNAB mentematemos da mesma forma 
                                                   //por estarem atrelados
                dataInicioEsocial = new DateTime(2018, 3, 1);  //Data de publicação do manual do eSocial
            else
            {
                    // Only classifications already in force today are considered, newest first.
                    var enquadramentos = empresa.Enquadramentos.Where(w => w.Periodo <= DateTime.Now).OrderByDescending(o => o.Periodo);
                    var dataConsideradaEsocial = new DateTime(2018, 10, 1);

                    // Prefers the classification in force at the fixed reference date. If the
                    // company had none by then, the check below falls back to the newest one up to
                    // today. Example: with one classification starting before the reference date
                    // and one after it, the earlier one is used.
                    var enquadramentoAtualFinal = enquadramentos.Where(w => w.Periodo <= dataConsideradaEsocial)
                                                             .OrderByDescending(o => o.Periodo)
                                                             .FirstOrDefault();

                    if (enquadramentoAtualFinal == null)
                        enquadramentoAtualFinal = enquadramentos.Where(w => w.Periodo <= DateTime.Now)
                                                                .OrderByDescending(o => o.Periodo)
                                                                .FirstOrDefault();

                    var enquadramentoAtual = enquadramentoAtualFinal;

                    // Classifications in this list take the later cutoff when the federal regime
                    // is 21 or 22, and the earlier cutoff for any other regime. Every
                    // classification outside the list takes the later cutoff.
                    if (enquadramentoAtual.ClassificacaoTributariaId.In(6, 7, 8, 9, 11, 13, 99))
                    {
                        if (enquadramentoAtual.RegimeFederalId.In(21, 22))
                            dataInicioEsocial = new DateTime(2019, 4, 10);
                        else // Outras empresas dispensadas da obrigação de entrega da GFIP
                            dataInicioEsocial = new DateTime(2018, 10, 10);
                    }
                    else
                        dataInicioEsocial = new DateTime(2019,4,10);  // Outras empresas não dispensadas da obrigação de entrega da GFIP
            }

            // A worker admitted before the cutoff gets "S". Admission on or after the cutoff gives
            // "N".
            var considerarRegraAzul = funcionario.DataAdmissao < dataInicioEsocial ? "S" : "N";

            if (empresa.CadastroInicialEsocial == 0) //se 0, não deve considerar regra azul, vale para sistemas importados
                considerarRegraAzul = "N";

            Salario salarioAnterior = null;

            // Under the blue rule, the newest salary up to today is used. Outside it, the same
            // query runs when the admission is already past. For a future admission, the newest
            // salary on or before the admission date is used instead, so a salary set after
            // admission is not picked.
            if (considerarRegraAzul == "S")
            {
                salarioAnterior = funcionario.Salarios.Where(w => w.Periodo <= DateTime.Now)
                                                 .OrderByDescending(a => a.Periodo)
                                                 .FirstOrDefault();
            }
            else
            {
                if (DateTime.Now > funcionario.DataAdmissao)
                {
                    salarioAnterior = funcionario.Salarios.Where(w => w.Periodo <= DateTime.Now)
                                                     .OrderByDescending(a => a.Periodo)
                                                     .FirstOrDefault();
                }
                else
                {
                    salarioAnterior = funcionario.Salarios.Where(w => w.Periodo <= funcionario.DataAdmissao)
                                                     .OrderByDescending(a => a.Periodo)
                                                     .FirstOrDefault();
                }
            }

            // Only salary reasons 2, 3 and 9 set an effect date, taken from that salary's period.
            // Any other reason leaves DataEfeito unset.
            if (salarioAnterior.ReajusteSalarioId.In(2, 3, 9))
            {
                alteracao.DataEfeito = salarioAnterior.Periodo;
            }



            // The regime block is built first because its TipoRegimeJornada decides, on the next
            // line, whether a contractual schedule is added. The true flags tell both builders
            // that this is a change, not an admission.
            alteracao.Vinculo.InformacaoRegimeTrabalhista = ObterInformacaoRegimeTrabalhista(funcionario, salarioAnterior, eSocialControle.DataEvento, true);
            alteracao.Vinculo.InformacaoContrato = ObterInformacaoContrato(eSocialControle, funcionario, empresa, alteracao.Vinculo.InformacaoRegimeTrabalhista.InformacaoCeletista.TipoRegimeJornada, salarioAnterior, true);

            return alteracao;
        }

        private static InformacaoContrato ObterInformacaoContrato(ESocialControle eSocialControle, Domain.FolhaPagamento.Trabalhador funcionario, DomainModel.Geral.Empresa empresa, int tipoRegimeJornada, Salario salario, bool alteracao = false)
        {
            var info = new InformacaoContrato();

            // Job title and CBO come from the newest salary overall, with no date filter, so they
            // can differ from the salario passed in, which drives pay and schedule. The CBO keeps
            // digits only.
            info.NomeCargo = funcionario.Salarios.OrderByDescending(p => p.Periodo).FirstOrDefault().Funcao.Descricao.ToString();
            info.CBOCargo = StringUtils.SomenteNumeros(funcionario.Salarios.OrderByDescending(p => p.Periodo).FirstOrDefault().Funcao.CBO.CodigoCBO).ToString();
            // ToInt32 is given 101 as its fallback category.
            info.CodigoCategoria = funcionario.CategoriaESocialId.ToInt32(101);

            // For code 7 the fixed value is sent as 0, together with the variable-pay description.
            // Every other code sends the salary value. The unit is always the code itself, so
            // TipoSalario must have a code.
            if (salario.TipoSalario.CodigoESocial == 7) // Tarefa
            {
                info.Remuneracao.ValorSalarioFixo = 0;
                info.Remuneracao.DescricaoSalarioVariavel = salario.DescricaoSalarioVariavel;
            }
            else
                info.Remuneracao.ValorSalarioFixo = salario.Valor;
            info.Remuneracao.UnidadeSalarioFixo = salario.TipoSalario.CodigoESocial.Value;

            // Contract types above 1 are kept, while null, 0 or 1 become 1. Example: 3 stays 3 and
            // 0 becomes 1.
            info.Duracao.TipoContrato = funcionario.TipoContrato.ToInt32(0) > 1 ? funcionario.TipoContrato.Value : 1;

            if (info.Duracao.TipoContrato == 2 || info.Duracao.TipoContrato == 3)
            {
                // The assurance clause is reported only outside changes: null or false gives "N",
                // and true gives "S". Type 2 then carries the end date and type 3 the determining
                // object.
                if (alteracao == false)
                {
                    info.Duracao.IndicadorClausulaAssecuratoria = funcionario.ClausulaRescisao == null ? "N" : funcionario.ClausulaRescisao.Value == false ? "N" : "S";
                }

                if (info.Duracao.TipoContrato == 2)
                {
                    info.Duracao.DataTermino = funcionario.DataTerminoContrato;
                }

                if (info.Duracao.TipoContrato == 3)
                {
                    info.Duracao.IndicadorObjetoDeterminanteContratacao = funcionario.ObjetoContratacao;
                }
            }

            // Categories 104 and 106 get a domestic workplace built from the company address, with
            // the street type fixed to "R". The complement is null when empty, and the CEP and
            // municipality code keep digits only.
            if (funcionario.CategoriaESocialId.In(104, 106))
            {
                var empregadorDomestico = new LocalTrabalhoDomestico();

                empregadorDomestico.TpLograd = "R";
                empregadorDomestico.DscLograd = empresa.Endereco.Trim();
                empregadorDomestico.NrLograd = empresa.Numero.Trim();
                empregadorDomestico.Complemento = string.IsNullOrEmpty(empresa.Complemento) ? null : empresa.Complemento.Trim();
                empregadorDomestico.Bairro = empresa.Bairro.Trim();
                empregadorDomestico.Cep = empresa.Cep.SomenteNumeros().Trim();
                empregadorDomestico.CodMunic = empresa.Municipio.Rais.SomenteNumeros();
                empregadorDomestico.Uf = empresa.Municipio.UF;

                info.LocalTrabalho.LocalTrabalhoDomestico = empregadorDomestico;
            }

            // Every category except 104 gets the general workplace. So 106 ends up with both
            // workplace blocks, while 104 gets only the domestic one.
            if (funcionario.CategoriaESocialId != 104)
            {
                var identificacaoEmpregador = ObterLocalTrabalho(empresa);

                info.LocalTrabalho.LocalTrabalhoGeral = new LocalTrabalhoGeral();
                info.LocalTrabalho.LocalTrabalhoGeral.TipoInscricao = identificacaoEmpregador.TipoInscricao;
                info.LocalTrabalho.LocalTrabalhoGeral.NumeroInscricao = identificacaoEmpregador.NumeroInscricao.SomenteNumeros();
            }

            // The contractual schedule exists only for journey regime 1. Any other regime leaves
            // HorarioContratual unset.
            if (tipoRegimeJornada == 1)
            {
                info.HorarioContratual = new HorarioContratual();
                info.HorarioContratual.QuantidadeHorariosSemanal = salario.HorasSemanais.ToDecimal_2Casas();
                info.HorarioContratual.TipoJornada = salario.TipoJornada.Value;
                info.HorarioContratual.HorarioNoturno = "N";

                if (salario.HorarioSemanal != null)
                {
                    // Night work is flagged when any schedule item starts at or after 22:00 or
                    // ends after 22:00. Example: an item ending at 22:30 gives "S", while one
                    // ending exactly at 22:00 does not trigger it on its own.
                    if (salario.HorarioSemanal.HorarioSemanalItem.Where(w => w.Horario.HoraEntrada >= new TimeSpan(22, 00, 00) || w.Horario.HoraSaida > new TimeSpan(22, 00, 00)).Count() > 0)
                    {
                        info.HorarioContratual.HorarioNoturno = "S";
                    }
                }

                // The journey description comes from the weekly schedule, or is null when there is
                // none. Journey type 9 overrides it with the salary's own description.
                info.HorarioContratual.DescricaoJornada = salario.HorarioSemanal?.Descricao;

                if (salario.TipoJornada == 9)
                {
                    info.HorarioContratual.DescricaoJornada = salario.DescricaoJornada;
                }

                // The part-time code is 0 when the worker flag is 0. Otherwise it is 1 for
                // category 104, 3 for up to 26 weekly hours, and 2 above that. Example: a
                // non-domestic worker at 30 hours gets 2, and at 26 hours gets 3.
                if (funcionario.ContratoTempoParcial == 0)
                    info.HorarioContratual.TempoParcial = 0;
                else
                {
                    if (funcionario.CategoriaESocialId == 104) //Empregado Domestico
                        info.HorarioContratual.TempoParcial = 1;
                    else if (salario.HorasSemanais <= 26)
                        info.HorarioContratual.TempoParcial = 3; // ate 26 horas semanais

                    else
                        info.HorarioContratual.TempoParcial = 2; // se não ate 30 horas semanais
                }
            }

            // Reason 10 with a reduction length adds an observation holding the salary period, the
            // days padded to two digits and the percentage with two decimals in the current
            // culture. Example: 5 days and 25 percent render as "05" and "25.00". Without
            // DiasReducao no observation is added, and PorcentagemReducao must then have a value.
            if (salario.ReajusteSalarioId == 10)
            {
                if (salario.DiasReducao.HasValue)
                {
                    info.Observacoes = new Observacoes();
                    info.Observacoes.Observacao = "Inicio da reducao " + salario.Periodo.ToString("dd/MM/yyy") + " Prazo " + salario.DiasReducao.Value.ToString("00") + " dias Porcentagem Reducao " + salario.PorcentagemReducao.Value.ToString("0.00") + "%";
                }
            }

            return info;
        }

        /// <summary>
        /// With alteracaoContratual true, admission data, FGTS and temporary work are skipped. The
        /// union CNPJ, journey regime, activity nature and apprentice data are handled in both
        /// cases.
        /// </summary>
        public static InformacaoRegimeTrabalhista ObterInformacaoRegimeTrabalhista(Domain.FolhaPagamento.Trabalhador funcionario, Salario salario, DateTime dataEvento, bool alteracaoContratual = false)
        {
            var ret = new InformacaoRegimeTrabalhista();
            // The union CNPJ keeps digits only and stays null when the union has no CNPJ.
            ret.InformacaoCeletista.CnpjSindicatoCategia = funcionario.Sindicato.CNPJ?.SomenteNumeros();

            if (alteracaoContratual == false)
            {
                // Admission ids 5 or 6 map to type 2, id 8 maps to type 6, and anything else maps
                // to 1. The indicator is always 1 here.
                if (funcionario.AdmissaoId.In(5, 6))
                    ret.InformacaoCeletista.TipoAdmissao = 2;
                else if (funcionario.AdmissaoId == 8)
                    ret.InformacaoCeletista.TipoAdmissao = 6;
                else
                    ret.InformacaoCeletista.TipoAdmissao = 1;

                ret.InformacaoCeletista.DataAdmissao = funcionario.DataAdmissao;
                ret.InformacaoCeletista.IndicadorAdmissao = 1;

                // Taken together, the two tests admit non-104 workers admitted before the first
                // cutoff, or category 104 admitted before the second cutoff. The FGTS block is
                // then added only when an option date exists. Example: a 104 worker admitted
                // between the two cutoffs qualifies, while a non-104 worker admitted after the
                // first cutoff does not.
                if (funcionario.CategoriaESocialId == 104 || funcionario.DataAdmissao < new DateTime(1988, 10, 05))
                {
                    if (funcionario.CategoriaESocialId != 104 || funcionario.DataAdmissao < new DateTime(2015, 10, 1))
                    {
                        if (funcionario.DataOpcao != null)
                        {
                            ret.InformacaoCeletista.Fgts = new FGTS
                            {
                                DataOpcaoFGTS = funcionario.DataOpcao
                            };
                        }
                    }
                }
            }

            // The value is read from the salary with no fallback, so the chosen salary must have
            // TipoRegimeJornada set.
            ret.InformacaoCeletista.TipoRegimeJornada = salario.TipoRegimeJornada.Value;
            // A Mensal value of null or 0 gives 2, and anything else gives 1.
            ret.InformacaoCeletista.NaturezaAtividade = funcionario.Mensal.ToInt32(0) == 0 ? 2 : 1;

            if (funcionario.CategoriaESocialId == 106 && alteracaoContratual == false) // Trabalhador Temporario
            {
                var trabalhoTemporario = new TrabalhoTemporario();
                trabalhoTemporario.HipLeg = funcionario.HipoteseLegalTrabalhoTemporario.ToInt32(0);
                trabalhoTemporario.JustContr = funcionario.JustificativaTrabalhoTemporario;

                var identidadeTomadorServico = new IdentificacaoTomadorServico();
                // The inscription type is 1 when the digits-only value has 14 characters, and 2
                // otherwise.
                identidadeTomadorServico.TipoInscricao = funcionario.CnpjEmpresaTrabalhoTemporario.SomenteNumeros().Length == 14 ? 1 : 2;
                identidadeTomadorServico.NumeroInscricao = funcionario.CnpjEmpresaTrabalhoTemporario.SomenteNumeros();

                trabalhoTemporario.IdentificacaoTomadorServico = identidadeTomadorServico;
                // Legal hypothesis 1 looks up the replaced worker through folhaService, using code
                // 0 when none is set. The substitute CPF is added only when a worker comes back.
                if (funcionario.HipoteseLegalTrabalhoTemporario == 1)
                {
                    var codigoFuncionarioSubstituido = ((funcionario.CodigoFuncionarioSubstituido != null) ? funcionario.CodigoFuncionarioSubstituido.Value : 0);
                    var substituido = folhaService.GetTrabalhadorByFuncionarioId(codigoFuncionarioSubstituido, funcionario.EmpresaId ); 

                    if (substituido != null)
                    {
                        var identificacaoTrabalhoSubstituido = new IdentificacaoTrabalhoSubstituido();
                        identificacaoTrabalhoSubstituido.CpfTrabalhoSubstituto = (substituido.CPF).SomenteNumeros();

                        trabalhoTemporario.IdentificacaoTrabalhoSubstituido = identificacaoTrabalhoSubstituido;
                    }
                }

                ret.InformacaoCeletista.TrabalhoTemporario = trabalhoTemporario;
            }

            // The apprentice block is added only for events on or after the fixed cutoff, for both
            // admissions and changes.
            if (funcionario.CategoriaESocialId == 103 && dataEvento >= new DateTime(2024, 1, 22)) //Aprendiz
            {
                var aprendiz = new Aprendiz();
                aprendiz.IndicativoAprendiz = funcionario.IndicativoModalidadeAprendiz.Value;

                // Modality 1 sends the qualifying entity's CNPJ. Any other modality sends the
                // establishment's inscription type and number, so TipoInscricaoEstabEfetivada must
                // then have a value.
                if (funcionario.IndicativoModalidadeAprendiz == 1)
                {
                    aprendiz.CnpjEntidadeQualificadora = funcionario.CnpjEntidadeQualificadora.SomenteNumeros();
                }
                else
                {
                    aprendiz.TipoInscricao = funcionario.TipoInscricaoEstabEfetivada.Value;
                    aprendiz.NumeroInscricao = funcionario.InscricaoEstabEfetivada.SomenteNumeros();
                }

                // The practice-establishment CNPJ is sent only when it contains at least one
                // digit.
                if (funcionario.CnpjEstabAtividadePratica.SomenteNumeros().Length > 0)
                {
                    aprendiz.CnpjEstabelecimentoPratica = funcionario.CnpjEstabAtividadePratica.SomenteNumeros();
                }

                ret.InformacaoCeletista.Aprendiz = aprendiz;
            }

            return ret;
        }

        private static EnderecoTrabalhador ObterEndereco(Domain.FolhaPagamento.Trabalhador funcionario)
        {
            // The nested initializer without new sets properties on the TrabalhadorResidenteBrasil
            // instance the new object already holds, rather than creating one. The street type is
            // null without a Logradouro, the complement is null when empty, and the CEP and
            // municipality code keep digits only.
            var endereco = new EnderecoTrabalhador
            {
                TrabalhadorResidenteBrasil =
                {
                    Cep = funcionario.Cep.SomenteNumeros(),
                    CodigoMunicipio = funcionario.Municipio.Rais.SomenteNumeros(),
                    TipoLogradouro = funcionario.Logradouro?.CodigoLogradouro,
                    DescricaoLogradouro = funcionario.Endereco.Trim(),
                    NumeroLogradouro = funcionario.Numero.Trim(),
                    Complemento = string.IsNullOrEmpty(funcionario.Complemento) ? null : funcionario.Complemento.Trim(),
                    Bairro = funcionario.Bairro.Trim(),
                    Uf = funcionario.Municipio.UF
                }
            };
            return endereco;
        }

        private static TrabalhadorEstrangeiro ObterTrabalhadorEstrangeiro(Domain.FolhaPagamento.Trabalhador funcionario)
        {
            // Returns a foreign-worker block for any nationality code other than "105", and null
            // for "105". CondicaoIngresso must have a value in the first case.
            if (!funcionario.Nacionalidade.CodigoPaisEsocial.Equals("105"))
            {
                var estrangeiro = new TrabalhadorEstrangeiro
                {
                    TempoResidencia = funcionario.TempoResidenciaEstrangeiro,
                    CondicaoIngresso = funcionario.CondicaoIngresso.Value
                };

                return estrangeiro;
            }

            return null;
        }

        private static InformacaoDeficiencia ObterInformacaoDeficiencia(int tipoDeficiencia, int? cotaDeficiente, bool funcionario)
        {
            // A type of zero yields null, meaning no disability block. Otherwise every flag starts
            // at "N" and only the matching case sets one to "S".
            if (tipoDeficiencia.ToInt32(0) != 0)
            {
                var deficiencia = new InformacaoDeficiencia
                {
                    DeficienciaFisica = "N",
                    DeficienciaAuditiva = "N",
                    DeficienciaVisual = "N",
                    DeficienciaIntelectual = "N",
                    DeficienciaMental = "N",
                    ReabReadap = "N",
                };

                switch (tipoDeficiencia.ToInt32(0))
                {
                    case 1:
                        deficiencia.DeficienciaFisica = "S"; break;
                    case 2:
                        deficiencia.DeficienciaAuditiva = "S"; break;
                    case 3:
                        deficiencia.DeficienciaVisual = "S"; break;
                    // Case 4 marks both intellectual and mental. Code 5, or any value not listed,
                    // still returns the block with every flag "N".
                    case 4:
                        deficiencia.DeficienciaIntelectual = "S";
                        deficiencia.DeficienciaMental = "S"; break;
                    case 6:
                        deficiencia.ReabReadap = "S"; break;
                }

                return deficiencia;
            }

            return null;
        }

        private static Nascimento ObterNascimento(Domain.FolhaPagamento.Trabalhador funcionario)
        {
            // Copies the birth date and the eSocial country codes for nationality and birthplace.
            var nascimento = new Nascimento
            {
                DataNascimento = funcionario.DataNascimento,
                PaisNacionalidade = funcionario.Nacionalidade.CodigoPaisEsocial,
                PaisNascimento = funcionario.PaisNascimento.CodigoPaisEsocial
            };

            return nascimento;
        }

        private static List<Dependente> ObterDependentes(Domain.FolhaPagamento.Trabalhador funcionario)
        {
            var dependentes = new List<Dependente>();

            // Adds one dependent per record, in the collection's order. A worker with no
            // dependents gets an empty list.
            foreach (var d in funcionario.Dependente)
            {
                // The CPF keeps digits only and becomes null when missing or without digits. The
                // type is a two-digit code, so 3 becomes "03". IRRF is "N" only when IRPF is 0.
                // Family allowance is "S" only when DataBaixa is set and still in the future.
                // Incapacity is "S" for any nonzero value. The description "Tio(a)" is set only
                // for type 99.
                dependentes.Add(new Dependente
                {
                    CpfDependente = (d.CPF != null && d.CPF.SomenteNumeros().Length > 0) ? d.CPF.SomenteNumeros() : null,
                    TipoDependente = d.Parentesco.TipoESocial.ToString("00"),
                    DataNascimento = d.DataNascimento,
                    DependenteIRRF = d.IRPF == 0 ? "N" : "S",
                    DependenteSalarioFamilia = d.DataBaixa != null && d.DataBaixa.Value > DateTime.Now ? "S" : "N",
                    IncapacidadeTrabalho = d.Incapaz.ToInt32(0) == 0 ? "N" : "S",
                    NomeDependente = d.Nome,
                    DescricaoDependente = d.Parentesco.TipoESocial.ToString("00").Equals("99") ? "Tio(a)" : null
                });
            }

            return dependentes;
        }
    }
}
