/*
 * Groups the framework's enums as types nested in one class, so callers write
 * Enumeradores.RestMehod and so on. Several enums add alias members that share a value with
 * another member, so different names compare equal and parse to the same value.
 */
namespace Drararel.Framework.Core.Enumerador
{
    public class Enumeradores {

        public enum RestMehod
        {
            Get = 0,
            Post = 1,
            Put = 2,
            Delete = 3,
        };

        public enum TipoAutorizacaoHTTP
        {
            Basic = 0,
            Bearer = 1
        }

        public enum Perfil
        {
            ControleAluguel =49,
            OfficeControl = 50,
            ECT = 51,
            Academia = 52,
            Contribuicoes = 53
        }

        public enum StatusExemplo
        {
            Digitacao = 68,
            Aberto = 65,
            Finalizado = 70,
            Cancelado = 67,

        }

        public enum TipoInformacao
        {
            Inclusao = 73,
            Alteracao = 65,
            Exclusao = 69,
            // Short names ('I', 'A', 'E') and the other names the callers use.
            I = Inclusao,
            A = Alteracao,
            E = Exclusao,
            Include = Inclusao,
            Manutencao = Alteracao,
        }

        /// <summary>
        /// Tabela 07 eSocial (1-CNPJ | 2-CPF | 3- CEI | 4 -CNO (Cadastro Nacional de Obra))
        /// </summary>
        public enum TipoInscricaoESocial
        {
           CNPJ = 1,
           CPF = 2,
           CEI = 3,
           CNO  =4,
           // Table 05 names 3 CAEPF; the other spellings are the ones the callers use.
           CAEPF = CEI, Cnpj = CNPJ, Caepf = CAEPF, Cno = CNO
        }

        /// <summary>
        /// Numbers the same kinds differently from TipoInscricaoESocial: CPF is 2 there and 3 here,
        /// and CEI is 3 there and 2 here. Casting the integer between the two enums keeps the
        /// number, not the kind.
        /// </summary>
        public enum TipoInscricaoVisualContab
        {
            /// <summary>
            /// NaoInformado is 0, the value of any uninitialised field of this type.
            /// </summary>
            NaoInformado = 0,
            CNPJ = 1,
            CEI = 2,
            CPF = 3,
            CNO = 4
        }

        /// <summary>
        /// Only the first member is numbered, and each later one is the previous plus one, so
        /// Evento is 2 and ContasPagas is 15; inserting a member in the middle renumbers all that
        /// follow.
        /// </summary>
        public enum TipoRelatorio
        {
            Participante =1,
            Evento,
            Recibo,
            Outros,
            Etc,
            ObjetoContrato,
            Contrato,
            ContratoVencer,
            ContratoReceber,
            Comissao,
            RecebimentoLocador,
            HistoricoAlugueis,
            ContasReceber,
            ReciboPagamento,
            ContasPagas
        }

        public enum TipoXML
        {
            Envio = 1,
            Retorno = 2,
            XMLEnvio = Envio,
            XmlRetorno = Retorno,
        }

        /// <summary>
        /// Funcionario | Socio
        /// </summary>
        public enum TipoTrabalhador
        {
            Todos = 0,
            Funcionario = 1,
            Socio = 2,
            Trabalhador = Funcionario, Sócio = Socio
        }

        public enum TipoRegistro
        {
            Funcionario = 1,
            Socio = 2,
            FeriasFuncionario = 3,
            InicioAfastamentoFuncionario = 4,
            FimAfastamentoFuncionario = 5,
            InicioAfastamentoSocio = 6,
            FimAfastamentoSocio = 7,
            DecimoTerceiro = 12,
            RescisaoFuncionario = 13,
            RescisaoSocio = 14,
            Trabalhador = Funcionario,
            /// <summary>
            /// Normal is 0 and so the default; values 8 to 11 are unused, and Inclusao reuses 73,
            /// the same number as TipoInformacao.Inclusao.
            /// </summary>
            Normal = 0,
            Inclusao = 73

        }

        public enum TipoEsocialContribuicao
        {
            InssFuncionario = 1,
            PisFuncionario = 2,
            IrrfFuncionario = 3,
            FgtsFuncionario = 4,
            InssEmpresa = 5,
            PisEmpresa = 6,
            IrrfEmpresa = 7,
            FgtsEmpresa = 8
        }
    }
}
