/*
 * Builds the payload objects for a worker without an employment bond from a Trabalhador record:
 * the start, change and termination blocks, plus the personal-data block. The start and change
 * builders both hand the position, pay, FGTS, internship and workplace details to
 * InformacaoComplementarSemVinculo, which they call with different pay records and a different
 * alteracao flag. Pay records and company classifications are chosen as the newest entry whose
 * Periodo is not later than a reference date, usually DateTime.Now, so results depend on when the
 * code runs. The methods are static and write no shared state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Drararel.Framework.Core.EntityFrameworkCore.Paging;
using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using Drararel.Framework.Core.Utils;
using Drararel.Framework.Utils;
using Drararel.VisualContab.DataAccess.Geral.Repositories;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Trabalhador = Drararel.VisualContab.Domain.FolhaPagamento.Trabalhador;
using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.eSocial.S2205;
using Drararel.VisualContab.DomainModel.eSocial.S2206;
using Drararel.VisualContab.DomainModel.eSocial.S2230;
using Drararel.VisualContab.DomainModel.eSocial.S2299;
using Drararel.VisualContab.DomainModel.eSocial.S2300;
using Drararel.VisualContab.DomainModel.eSocial.S2306;
using Drararel.VisualContab.DomainModel.eSocial.S2399;
using Drararel.VisualContab.DomainModel.eSocial.S8299;
using Drararel.VisualContab.DomainModel.ESocial.Contabilidades.Periodic;
using Drararel.VisualContab.DomainModel.ESocial.Contabilidades.Periodic.S1200;
using Drararel.VisualContab.DomainModel.ESocial.Contabilidades.Periodic.S1210;
using Drararel.VisualContab.DomainModel.ESocial.Contabilidades.Periodic.S1299;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DomainModel.Geral.Enumeradores;
using Drararel.VisualContab.DomainModel.Geral.Extensions;
using Drararel.VisualContab.DomainModel.ESocial.Contabilidades.NotPeriodic;
using Drararel.VisualContab.DataAccess.eSocial.Repositories;
using Drararel.VisualContab.DomainModel.eSocial.Enum;
using Drararel.VisualContab.DomainModel.ESocial.Contabilidades.Enum;
using Drararel.VisualContab.DomainModel.ESocial.Contabilidades.NotPeriodic.S1299;
using Drararel.VisualContab.DomainModel.ESocial.Contabilidades.NotPeriodic.S1300;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public partial class TransmissaoHelper
    {
        /// <summary>
        /// Obtêm as informações do trabalhador no desligamento
        /// </summary>
        public static InformacaoTrabalhadorSemVinculoTermino ObterInformacaoTrabalhadorSemVinculoTermino(Trabalhador socio, DateTime dataEvento)
        {
            InformacaoTrabalhadorSemVinculoTermino retorno = new InformacaoTrabalhadorSemVinculoTermino();

            retorno.DataTermino = dataEvento;

            // Only category 721 gets a termination reason, padded to two digits, so a
            // Demissao.ESocial of 7 becomes "07". For this category Demissao and its ESocial value
            // must be set, or .Value throws InvalidOperationException.
            if (socio.CategoriaESocialId == 721)
            {
                retorno.MotivoDesligamento = socio.Demissao.ESocial.Value.ToString("00");
            }

            // The pension field is set to 0 only for events after a fixed cutoff and only for
            // categories 721, 201 or 202; otherwise it is left unassigned.
            if (dataEvento > new DateTime(2019, 04, 21) && (socio.CategoriaESocialId == 721 || socio.CategoriaESocialId == 201 || socio.CategoriaESocialId == 202))
            {
                retorno.PensaoAlimenticia = 0;
            }

            return retorno;
        }
        /// <summary>
        /// Obtêm as informações do trabalhador na alteração cadastral
        /// </summary>
        public static InformacaoTrabalhadorSemVinculoAlteracao ObterInformacaoTrabalhadorSemVinculoAlteracao(Trabalhador socio, ESocialControle eSocialControle)
        {
            InformacaoTrabalhadorSemVinculoAlteracao retorno = new InformacaoTrabalhadorSemVinculoAlteracao();

            // The change date comes from the control record, not from any date on the worker.
            retorno.DataAlteracao = eSocialControle.DataEvento;
            // Passes the newest pay record dated up to now (null if there is none) and alteracao
            // true, so a change never carries an FGTS block; the event date drives the workplace
            // cutoff check.
            retorno.InformacaoComplementarTrabalhadorSemVinculoAlteracao = InformacaoComplementarSemVinculo(socio, socio.Retiradas.Where(w => w.Periodo <= DateTime.Now).OrderByDescending(o => o.Periodo).FirstOrDefault(), true, eSocialControle.DataEvento);

            // Uses the same category list as the start builder, which also sets NaturezaAtividade
            // to "1"; the two lists must match for both events to agree.
            if (socio.CategoriaESocialId.In(201, 202, 731, 734, 738, 761, 401))
            {
                retorno.NaturezaAtividade = "1";
            }

            return retorno;
        }
        /// <summary>
        /// Obtêm as informações do trabalhador na admissão
        /// </summary>
        public static InformacaoTrabalhadorSemVinculoInicio ObterInformacaoTrabalhadorSemVinculoInicio(Trabalhador socio, DateTime periodo, int tipoAmbiente, Empresa empresa)
        {
            InformacaoTrabalhadorSemVinculoInicio retorno = new InformacaoTrabalhadorSemVinculoInicio();
            DateTime dataCadastroInicial;
            // An environment type of 1 uses a single fixed initial-load cutoff; any other value
            // derives the cutoff from the company's tax classification.
            if (tipoAmbiente == 1)
            {
                //Produção
                dataCadastroInicial = new DateTime(2018, 03, 01);
            }
            else
            {
                //Produção Restrita
                var enquadramentos = empresa.Enquadramentos.Where(w => w.Periodo <= DateTime.Now).OrderByDescending(o => o.Periodo);
                // The newest Enquadramento at or before this reference date is preferred when
                // picking the classification.
                DateTime dataConsideradaEsocial = new DateTime(2018, 10, 01);
                Enquadramento enquadramentoConsiderado = enquadramentos.Where(w => w.Periodo <= dataConsideradaEsocial).OrderByDescending(o => o.Periodo).FirstOrDefault();

                // Falls back to the newest classification up to now. The checks below read it
                // without a null test, so the company needs at least one Enquadramento dated up to
                // now.
                if (enquadramentoConsiderado == null)
                    enquadramentoConsiderado = enquadramentos.Where(w => w.Periodo <= DateTime.Now).OrderByDescending(o => o.Periodo).FirstOrDefault();

                Enquadramento Enquadramento = enquadramentoConsiderado;

                // For these classification ids the cutoff depends on the federal regime, and ids
                // 21 or 22 get the later date. Every other classification also gets the later
                // date.
                if (Enquadramento.ClassificacaoTributariaId.In(6, 7, 8, 9, 11, 13, 99))
                {
                    //Verifica se o regime federal da empresa é Simples
                    if (Enquadramento.RegimeFederalId.In(21, 22))
                        dataCadastroInicial = new DateTime(2019, 04, 10);
                    else
                        dataCadastroInicial = new DateTime(2018, 10, 10);
                }
                else
                {
                    dataCadastroInicial = new DateTime(2019, 04, 10);
                }
            }
            retorno = new InformacaoTrabalhadorSemVinculoInicio();
            // A worker admitted strictly before the cutoff is flagged "S". Admission on the cutoff
            // day or afterwards gives "N".
            retorno.CadastroInicial = socio.DataAdmissao < dataCadastroInicial ? "S" : "N";
            // A company whose CadastroInicialEsocial is 0 forces "N" whatever the admission date,
            // and that also changes which pay record is picked below.
            if(empresa.CadastroInicialEsocial == 0)
            {
                retorno.CadastroInicial = "N";
            }
            // Drops every character other than word characters, slash, dot, at sign and hyphen, so
            // "AB 12#3" becomes "AB123". A null or empty value becomes an empty string. The
            // 1.5-second timeout makes Regex throw RegexMatchTimeoutException instead of running
            // without bound.
            retorno.Matricula = string.IsNullOrEmpty(socio.MatriculaESocial) ? "" : Regex.Replace(socio.MatriculaESocial.ToString(), $@"[^\w\/.@-]", "", RegexOptions.None, TimeSpan.FromSeconds(1.5));
            retorno.CodigoCategoria = ConvertUtils.ToInt32(socio.CategoriaESocialId, 101);

            retorno.DataInicio = socio.DataAdmissao;

            // NaturezaAtividade is set only for this fixed list of categories and stays unassigned
            // for all others.
            if (socio.CategoriaESocialId.In(201, 202, 731, 734, 738, 761, 401))
            {
                retorno.NaturezaAtividade = "1";
            }

            Retirada retirada = null;
            // An initial-load record takes the newest pay record dated up to now.
            if (retorno.CadastroInicial == "S")
            {
                retirada = socio.Retiradas.Where(w => w.Periodo <= DateTime.Now).OrderByDescending(a => a.Periodo).FirstOrDefault();
            }
            else
            {
                // Any other record also takes the newest pay record up to now once admission is in
                // the past. For an admission in the future, only records dated on or before
                // admission count, so pay set for a later period is not sent.
                if (DateTime.Now > socio.DataAdmissao)
                {
                    retirada = socio.Retiradas.Where(w => w.Periodo <= DateTime.Now).OrderByDescending(a => a.Periodo).FirstOrDefault();
                }
                else
                {
                    retirada = socio.Retiradas.Where(w => w.Periodo <= socio.DataAdmissao).OrderByDescending(a => a.Periodo).FirstOrDefault();
                }
            }

            // InformacaoComplementarSemVinculo reads retirada.Valor; without a matching pay record
            // the remuneration is left out.
            retorno.InformacaoComplementarSemVinculo = InformacaoComplementarSemVinculo(socio, retirada, false, retorno.DataInicio);

            // A leave is reported only on initial-load records.
            if (retorno.CadastroInicial.Equals("S"))
            {
                //Afastamento
                var afastamento = socio.Afastamentos.Where(a => a.Afastamento.ESocial != null && !a.DataRetorno.HasValue).FirstOrDefault();
                if (afastamento != null)
                {
                    // folhaService decides whether this leave type must be reported for the
                    // worker's category. The block is added only when it must, with the reason
                    // code padded to two digits.
                    if (folhaService.ObrigatoriedadeAfastamentoCategoria(afastamento.AfastamentoId, socio.CategoriaESocialId.Value))
                    {
                        retorno.Afastamento = new Afastamento()
                        {
                            CodigoMotivo = afastamento.Afastamento.ESocial.Value.ToString("00"),
                            DataInicio = afastamento.DataAfastamento
                        };
                    }
                }
            }
            return retorno;
        }

        /// <summary>
        /// Obtêm as informações complemementares do socio na admissão
        /// </summary>
        public static InformacaoComplementarSemVinculo InformacaoComplementarSemVinculo(Trabalhador socio, Retirada retirada, bool alteracao, DateTime dataEvento)
        {
            InformacaoComplementarSemVinculo retorno = new InformacaoComplementarSemVinculo();

            // Funcao and Funcao.CBO are dereferenced without checks, so both must be loaded before
            // this call.
            retorno.CargoFuncao = new CargoFuncao
            {
                NomeCargo = socio.Funcao.Descricao,
                CBOCargo = socio.Funcao.CBO.CodigoCBO.SomenteNumeros().ToString(),
            };

            if (retirada != null)
            {
                // The value is copied from the chosen pay record unchanged.
                retorno.Remuneracao = new Remuneracao
                {
                    UnidadeSalarioFixo = 5,  //Bases Mensal
                    ValorSalarioFixo = retirada.Valor
                };
            }

            // FGTS goes only with category 721 on start events (alteracao false) and only when
            // admission falls after a fixed cutoff. DataOpcao is copied as it stands.
            if (socio.CategoriaESocialId.In(721) && !alteracao && socio.DataAdmissao > new DateTime(1988, 10, 04))
            {
                retorno.Fgts = new FGTS
                {
                    DataOpcaoFGTS = socio.DataOpcao
                };
            }

            // For categories 901 and 906, a NaturezaEstagio of 1 becomes "O" and any other value
            // becomes "N". NivelEstagio and DataTerminoEstagio must have values, or .Value throws.
            if (socio.CategoriaESocialId.In(901, 906))
            {
                retorno.InfoEstagiario = new InformacaoEstagiario
                {
                    NaturezaEstagio = socio.NaturezaEstagio == 1 ? "O" : "N",
                    NivelEstagio = socio.NivelEstagio.Value,
                    DataPrevistaTermino = socio.DataTerminoEstagio.Value
                };
                retorno.InfoEstagiario.InstituicaoEnsino.CnpjInstEnsino = socio.CnpjInstituicaoEnsino.SomenteNumeros();
            }

            // && binds tighter than ||, so the date cutoff applies only to the listed categories.
            // Ranges 200–299 and 400–499 qualify on any date, so category 205 always gets the
            // block while 721 gets it only from the cutoff on.
            if (socio.CategoriaESocialId >= 200 && socio.CategoriaESocialId <= 299 ||
                socio.CategoriaESocialId >= 400 && socio.CategoriaESocialId <= 499 ||
                socio.CategoriaESocialId.In(304, 305, 721, 722, 723, 731, 734, 738, 761, 771, 901, 902, 906) && dataEvento >= new DateTime(2024, 1, 1))
            {
                // The inscription number is the company's CAEPF when TipoInscricaoId is 2 and its
                // CNPJ otherwise.
                retorno.LocalTrabalhoGeral = new LocalTrabalhoGeral
                {
                    TipoInscricao = (Enumeradores.TipoInscricaoESocial)socio.Empresa.TipoInscricaoId.ToTipoInscricaoESocialEstabelecimento(),
                    NumeroInscricao = socio.Empresa.TipoInscricaoId == 2 ? socio.Empresa.Caepf.SomenteNumeros() : socio.Empresa.Cnpj.SomenteNumeros()
                };
            }
            return retorno;
        }

        /// <summary>
        /// Obtêm as informações dos dados pessoais do socio
        /// </summary>
        public static DadosTrabalhador ObterDadosTrabalhador(Trabalhador funcionario)
        {
            DadosTrabalhador retorno = new DadosTrabalhador();
            retorno.NomeTrabalhador = funcionario.Nome;
            // A social name that is null or only whitespace becomes null; any other value is sent
            // trimmed.
            retorno.NomeSocial = string.IsNullOrEmpty(funcionario.NomeSocial?.Trim()) ? null : funcionario.NomeSocial?.Trim();
            // Instrucao.CodigoESocial must have a value. It is padded to two digits, so 3 becomes
            // "03".
            retorno.GrauInstrucao = funcionario.Instrucao.CodigoESocial.Value.ToString("00");
            // Only the first character of the sex description is sent, so Sexo.Descricao must not
            // be empty.
            retorno.Sexo = funcionario.Sexo.Descricao.Substring(0, 1);

            // Maps the internal race id to the output code: 1→5, 2→1, 4→2, 6→4 and 8→3. Any other
            // value gives 6.
            if (funcionario.RacaId == 1)
            {
                retorno.RacaCor = 5;
            }
            else if (funcionario.RacaId == 2)
            {
                retorno.RacaCor = 1;
            }
            else if (funcionario.RacaId == 4)
            {
                retorno.RacaCor = 2;
            }
            else if (funcionario.RacaId == 6)
            {
                retorno.RacaCor = 4;
            }
            else if (funcionario.RacaId == 8)
            {
                retorno.RacaCor = 3;
            }
            else
            {
                retorno.RacaCor = 6;
            }

            // Maps marital status 5→3, 4 or 6→4 and 3→5. Any other id passes through unchanged, so
            // id 1 is sent as 1, and a missing id makes .Value throw.
            if (funcionario.EstadoCivilId == 5)
            {
                retorno.EstadoCivil = 3;
            }
            else if (funcionario.EstadoCivilId.In(4, 6))
            {
                retorno.EstadoCivil = 4;
            }
            else if (funcionario.EstadoCivilId == 3)
            {
                retorno.EstadoCivil = 5;
            }
            else
            {
                retorno.EstadoCivil = funcionario.EstadoCivilId.Value;
            }

            retorno.PaisNacionalidade = funcionario.Nacionalidade.CodigoPaisEsocial;

            retorno.Endereco = ObterEndereco(funcionario);

            retorno.Dependente = ObterDependentes(funcionario);

            // TipoDeficienciaId must have a value, and a missing CotaDeficiente counts as false.
            // The last argument only says whether FuncionarioId is set.
            retorno.InformacaoDeficiencia = ObterInformacaoDeficiencia(funcionario.TipoDeficienciaId.Value, funcionario.CotaDeficiente.GetValueOrDefault(), funcionario.FuncionarioId.HasValue);

            return retorno;

        }
    }
}
