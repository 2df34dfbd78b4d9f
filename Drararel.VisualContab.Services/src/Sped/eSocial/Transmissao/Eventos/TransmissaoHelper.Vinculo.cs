/*
 * Builds eSocial event payloads as static helpers on the shared partial TransmissaoHelper class:
 * the S-2200 employment bond for a worker, the S-2210 accident report, and the identification
 * blocks for workers, partners and workers without a bond. ObterVinculo carries the most logic. It
 * first fixes a cutoff date from the control record's environment and the company's tax
 * classification. That cutoff then decides whether the bond is an initial registration, which
 * salary record is used, and whether an open absence is attached. The CAT and identification
 * builders only read their inputs and copy fields.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using Drararel.Framework.Core.Utils;
using Ext = Drararel.VisualContab.DomainModel.Geral;
using Ext01 = Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.Framework.Core.Extensions;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using System.Xml.Serialization;
using Drararel.Framework.Utils;
using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extender;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    using eSocial = Drararel.VisualContab.DomainModel.eSocial;

    public partial class TransmissaoHelper
    {
        public static eSocial.S2200.Vinculo ObterVinculo(Trabalhador funcionario, Ext.Empresa empresa, ESocialControle eSocialControle)
        {
            var dataInicioValida = default(DateTime);

            // Environment type 1 uses one fixed cutoff. Any other environment picks its cutoff
            // from the company's tax classification and federal regime.
            if (eSocialControle.TipoAmbiente == 1)
                dataInicioValida = new DateTime(2018, 3, 1);
            else
            {
                // Keeps only the classifications already in effect now, newest first. The query is
                // narrowed again below.
                var enquadramentos = empresa.Enquadramentos.Where(w => w.Periodo <= DateTime.Now).OrderByDescending(o => o.Periodo);

                var dataConsideradaEsocial = new DateTime(2018, 10, 1);

                // Prefers the newest classification in effect on the reference date. When none
                // started that early, the fallback takes from the currently effective ones
                // instead.
                var enquadramento = enquadramentos.Where(w => w.Periodo <= dataConsideradaEsocial).OrderByDescending(o => o.Periodo).FirstOrDefault();
                if (enquadramento == null)
                    enquadramento = enquadramentos.Where(w => w.Periodo <= DateTime.Now).OrderByDescending(o => o.Periodo).LastOrDefault();

                // Classification codes 6, 7, 8, 9, 13 or 99 lead to the later cutoff only for
                // regime 21 or 22. Every other classification always gets the later cutoff.
                if (enquadramento.ClassificacaoTributariaId.In(new int?[] { 6, 7, 8, 9, 13, 99 }))
                {
                    if (enquadramento.RegimeFederalId.In(new[] { 21, 22 }))
                        dataInicioValida = new DateTime(2019, 4, 10);
                    else
                        dataInicioValida = new DateTime(2018, 10, 10);
                }
                else
                    dataInicioValida = new DateTime(2019, 4, 10);
            }


            var vinculo = new eSocial.S2200.Vinculo();
            vinculo.Matricula = funcionario.MatriculaESocial;

            vinculo.TipoRegimeTrabalho = 1;
            vinculo.TipoRegimePrevidenciario = 1;
            // A worker admitted strictly before the cutoff is an initial registration ("S"). Two
            // overrides follow: a company flagged 0 forces "N", and a transfer dated after the
            // cutoff also turns "S" into "N".
            vinculo.CadastroInicial = funcionario.DataAdmissao < dataInicioValida ? "S" : "N";
            if (empresa.CadastroInicialEsocial == 0)
                vinculo.CadastroInicial = "N";



            if (vinculo.CadastroInicial == "S")
            {
                if (funcionario.DataTransferencia > dataInicioValida)
                    vinculo.CadastroInicial = "N";
            }
            Drararel.VisualContab.DomainModel.FolhaPagamento.Salario salario = null;
            // For an initial registration, the salary is the newest one whose period has already
            // started.
            if (vinculo.CadastroInicial == "S")
            {
                salario = funcionario.Salarios.Where(w => w.Periodo <= DateTime.Now).OrderByDescending(a => a.Periodo).FirstOrDefault();
            }
            else
            {

                // The reference date is the transfer date when one exists, otherwise the admission
                // date.
                var dataAdmissaoTransferencia = funcionario.DataTransferencia != null ? funcionario.DataTransferencia : funcionario.DataAdmissao;
                // For a past or current admission, the salary is the newest one up to now. For a
                // future admission, it is the newest one up to the admission or transfer date.
                // That lets a salary recorded in advance for the start date still be chosen.
                if (DateTime.Now > dataAdmissaoTransferencia)
                {
                    salario = funcionario.Salarios.Where(w => w.Periodo <= DateTime.Now).OrderByDescending(a => a.Periodo).FirstOrDefault();
                }
                else
                {
                    salario = funcionario.Salarios.Where(w => w.Periodo <= dataAdmissaoTransferencia).OrderByDescending(a => a.Periodo).FirstOrDefault();
                }
            }

            // This must run before the contract block, because the contract reads
            // TipoRegimeJornada from the labour-regime block built here.
            vinculo.InformacaoRegimeTrabalhista = ObterInformacaoRegimeTrabalhista(funcionario, salario, eSocialControle.DataEvento, false);
            vinculo.InformacaoContrato = ObterInformacaoContrato(eSocialControle, funcionario, empresa, vinculo.InformacaoRegimeTrabalhista.InformacaoCeletista.TipoRegimeJornada, salario, false);

            // Absences are reported only on initial registrations. Only the first open absence is
            // considered: it must have an eSocial code and no return date.
            if (vinculo.CadastroInicial.Equals("S"))
            {
                var movimentacao = funcionario.Afastamentos.Where(a => a.Afastamento.ESocial.HasValue && !a.DataRetorno.HasValue).FirstOrDefault();
                if (movimentacao != null)
                {
                    // The absence is attached only if it began on or before the cutoff and
                    // folhaService says it is required for the worker's category. The motive is
                    // written with two digits, so code 5 becomes "05".
                    if (movimentacao.DataAfastamento <= dataInicioValida)
                    {
                        if (folhaService.ObrigatoriedadeAfastamentoCategoria(movimentacao.AfastamentoId, funcionario.CategoriaESocialId.Value))
                            vinculo.Afastamento = new eSocial.Afastamento()
                            {
                                CodigoMotivo = movimentacao.Afastamento.ESocial.Value.ToString("00"),
                                DataInicio = movimentacao.DataAfastamento,
                            };
                    }
                }
            }

            // Admission type 8 carries the previous CPF, reduced to digits, together with the
            // previous registration and the date the CPF changed.
            if (funcionario.AdmissaoId.HasValue)
            {
                if (funcionario.AdmissaoId.Value == 8)
                {
                    vinculo.MudancaCPF = new eSocial.S2200.MudancaCPFTrabalhador()
                    {
                        CpfAnterior = funcionario.CpfAnterior.SomenteNumeros(),
                        MatriculaAnterior = funcionario.MatriculaESocialCpfAnterior,
                        DataAlteracaoCpf = funcionario.DataAlteracaoCpf,

                    };
                }
            }

            // Inscription types 1 and 3 take the company's CNPJ; any other type takes its CPF. The
            // result is compared with the previous employer's number.
            var cnpj = "";
            if (empresa.TipoInscricaoId.In(new[] { 1, 3 }))
                cnpj = empresa.Cnpj;
            else
                cnpj = empresa.Cpf;


            // Succession data is built only for admission type 6 when the eight characters
            // starting at index 1 of both digit strings differ. For example, "12345678000190"
            // yields "23456780".
            if (funcionario.AdmissaoId.In(new int?[] { 6 })
                && cnpj.SomenteNumeros().Substring(1, 8) != funcionario.CnpjEmpregoAnterior.SomenteNumeros().Substring(1, 8))
            {
                vinculo.SucessaoVinculoAdmissional = new eSocial.S2200.SucessaoVincAdm();

                vinculo.SucessaoVinculoAdmissional.TipoInscricaoAnterior = funcionario.TipoInscricaoEmpregoAnterior.Value.ToTipoInscricaoESocial(); ;
                vinculo.SucessaoVinculoAdmissional.CnpjEmpregadorAnterior = funcionario.CnpjEmpregoAnterior.SomenteNumeros();

                // The previous registration number is sent only when the bond is not an initial
                // registration.
                if (vinculo.CadastroInicial.Equals("N"))
                    vinculo.SucessaoVinculoAdmissional.MatriculaAnterior = funcionario.MatriculaESocialEmpregoAnterior;

                vinculo.SucessaoVinculoAdmissional.DataTransferencia = funcionario.DataTransferencia.Value;
            }

            return vinculo;
        }

        public static eSocial.S2210.ComunicacaoAcidenteTrabalho ObterCAT(Drararel.VisualContab.DomainModel.FolhaPagamento.SST.CAT cat)
        {
            var catItem = new eSocial.S2210.ComunicacaoAcidenteTrabalho();
            catItem.DataAcidente = cat.DataAcidente;
            catItem.TipoAcidente = cat.TipoAcidente;

            // Accident types 1 and 3 fill the accident hour and the hours worked before it, both
            // in "hhmm" format. Other types leave both unset.
            if (cat.TipoAcidente == 1 || cat.TipoAcidente == 3)
            {
                catItem.Hora = cat.HoraAcidente.ToString("hhmm");
                if (cat.TipoAcidente == 1 || cat.TipoAcidente == 3)
                    catItem.HorasTrabalhadasAntes = cat.HoraTrabalhadasAntesAcidente.ToString("hhmm");
            }

            catItem.TipoCat = cat.TipoCAT;
            // Any non-zero value in the death flag becomes "S", and only then is the death date
            // copied. The police-report flag below follows the same 0/other rule.
            catItem.IndicativoObito = cat.HouveObito == 0 ? "N" : "S";
            if (catItem.IndicativoObito.Equals("S"))
                catItem.DataObito = cat.DataObito;

            catItem.IndicativoComunicadoPolicia = cat.ComunicadoPolicia == 0 ? "N" : "S";
            catItem.CodigoSituacaoGeradora = cat.AgenteCausador.Codigo;
            // The initiative is always 1 for reports built here.
            catItem.IniciativaCat = 1;

            catItem.Observacao = string.IsNullOrEmpty(cat.Observacao) ? null : cat.Observacao;
            // Accidents on or after this date also carry the last day worked and the absence
            // indicator. Earlier accidents leave both unset.
            if (catItem.DataAcidente >= new DateTime(2023, 1, 16))
            {
                catItem.UltimoDiaTrabalhado = cat.UltimoDiaTrabalhado;

                catItem.HouveAfastamento = cat.HouveAfastamento == 0 ? "N" : "S";
            }

            // Text fields are trimmed. Complement and CEP become null when empty, and the CEP is
            // reduced to digits. A missing municipality leaves both the municipality code and the
            // UF null, through the null-conditional access.
            catItem.LocalAcidente = new eSocial.S2210.LocalAcidente()
            {
                TipoLocal = ((int)cat.TipoLocalAcidente).ToString(),
                DescricaoLocal = cat.DescricaoLocal.Trim(),
                TipoLogradouro = cat.Logradouro.CodigoLogradouro.ToString().Trim(),
                DescricaoLogradouro = cat.Endereco.Trim(),
                NumeroLogradouro = cat.Numero.Trim(),
                Bairro = cat.Bairro.Trim(),
                Complemento = (string.IsNullOrEmpty(cat.Complemento)) ? null : cat.Complemento.Trim(),
                Cep = (string.IsNullOrEmpty(cat.Cep.SomenteNumeros())) ? null : cat.Cep.SomenteNumeros().Trim(),
                CodMunicipio = cat.Municipio?.Rais.SomenteNumeros().Trim(),
                Uf = cat.Municipio?.UF,
            };




            // The place's own registration is sent only for place types 1 or 3 when the company's
            // inscription type is 1. The CAT's inscription type maps 2 to Caepf and 4 to Cno;
            // anything else maps to Cnpj.
            if (cat.TipoLocalAcidente.In(new[] { 1, 3 }) && cat.Empresa.TipoInscricaoId == 1)
            {
                catItem.LocalAcidente.IdentificacaoLocalAcidente = new eSocial.IdentificacaoEmpregador()
                {
                    TipoInscricao = cat.TipoInscricaoId.Value == 2 ? Enumeradores.TipoInscricaoESocial.Caepf : cat.TipoInscricaoId.Value == 4 ? Enumeradores.TipoInscricaoESocial.Cno : Enumeradores.TipoInscricaoESocial.Cnpj,
                    NumeroInscricao = cat.CnpjLocalAcidente.SomenteNumeros()
                };
            }

            // Each injured body part becomes one entry with its side. Each causing agent below
            // also becomes one entry.
            foreach (var catParte in cat.CATParteAtingida)
            {
                catItem.ParteAtingida.Add(new eSocial.S2210.ParteAtingida()
                {
                    CodParteAting = catParte.ParteAtingida.Codigo,
                    Lateralidade = catParte.Lateralidade.Value
                });
            }
            foreach (var catAgente in cat.CATAgenteCausador)
            {
                catItem.AgenteCausador.Add(new eSocial.S2210.AgenteCausador()
                {
                    CodigoAgenteCausador = catAgente.AgenteCausador.Codigo
                });
            }

            // Only the first medical certificate is read. An unset hospitalization flag defaults
            // to "N", an afastamento value of 0 gives "N", and empty descriptive texts become
            // null.
            catItem.Atestado = new eSocial.S2210.Atestado()
            {
                DataAtendimento = cat.Atestado.First().DataAtendimento,
                HoraAtendimento = cat.Atestado.First().HoraAtendimento,
                IndicativoInternacao = cat.Atestado.First().Internacao?.ToStringSN() ?? "N",
                DuracaoTratamento = cat.Atestado.First().DuracaoTratamentoDias,
                IndicativoAfastamento = cat.Atestado.First().IndicativoAfastamento == 0 ? "N" : "S",
                DescricaoNaturezaLesao = cat.Atestado.First().NaturezaLesaoId.Value,
                DescricaoComplementarLesao = string.IsNullOrEmpty(cat.Atestado.First().DescricaoComplementarLesao) ? null : cat.Atestado.First().DescricaoComplementarLesao,
                DiagnosticoProvavel = string.IsNullOrEmpty(cat.Atestado.First().Diagnostico) ? null : cat.Atestado.First().Diagnostico,
                CodigoCID = cat.Atestado.First().CID,
                Observacao = string.IsNullOrEmpty(cat.Atestado.First().Observacao) ? null : cat.Atestado.First().Observacao,
                Emitente = new eSocial.EmitenteCAT()
                {
                    NomeEmitente = cat.Atestado.First().Medico.Nome,
                    IdentificadorOrgaoClasse = cat.Atestado.First().Medico.OrgaoClasse,
                    NumeroOrgaoClasse = cat.Atestado.First().Medico.CRM,
                    UfOrgaoClasse = cat.Atestado.First().Medico.UF
                }
            };

            // A reference to the original report is added only when an original receipt number is
            // stored.
            if (!string.IsNullOrEmpty(cat.NumeroCatOriginal))
                catItem.CatOrigem = new eSocial.ComunicacaoAcidenteTrabalhoOrigem()
                {
                    NumeroReciboCatOrigem = cat.NumeroCatOriginal,
                };

            return catItem;
        }





        /// <summary>
        /// Always fills the CPF as digits only. The registration number is set only when it is
        /// non-empty.
        /// </summary>
        public static eSocial.IdentificacaoVinculo ObterIdentificacaoVinculo(Trabalhador trabalhador)
        {
            var identVinc = new eSocial.IdentificacaoVinculo()
            {
                CpfTrab = trabalhador.CPF.SomenteNumeros()
            };
            if (!string.IsNullOrEmpty(trabalhador.MatriculaESocial))
                identVinc.Matricula = trabalhador.MatriculaESocial.ToString();

            // The category is sent only for a partner without a registration number. A partner
            // with no registration gets CategoriaESocialId, while any worker that has a
            // registration, or no SocioId, gets null.
            identVinc.CodigoCategoria = trabalhador.SocioId == null || !string.IsNullOrEmpty(trabalhador.MatriculaESocial) ? (int?)null : trabalhador.CategoriaESocialId;
            return identVinc;
        }

        /// <summary>
        /// Partners always carry their CPF digits and category, with no registration number.
        /// </summary>
        public static eSocial.IdentificacaoVinculo ObterIdentificacaoVinculo(Ext.Socio socio)
        {
            var identVinc = new eSocial.IdentificacaoVinculo()
            {
                CpfTrab = socio.CPF.SomenteNumeros(),
                CodigoCategoria = socio.CategoriaESocialId
            };
            return identVinc;
        }

        /// <summary>
        /// The category is converted with ToInt32(101), and an empty registration number becomes
        /// null instead of an empty string.
        /// </summary>
        public static eSocial.IdentificacaoTrabalhadorSemVinculo ObterIdentificacaoSemVinculo(Trabalhador socio)
        {
            return new eSocial.IdentificacaoTrabalhadorSemVinculo()
            {
                CpfTrab = socio.CPF.SomenteNumeros(),
                CodigoCategoria = socio.CategoriaESocialId.ToInt32(101),
                Matricula = String.IsNullOrEmpty(socio.MatriculaESocial) ? null : socio.MatriculaESocial,
            };
        }
    }
}
