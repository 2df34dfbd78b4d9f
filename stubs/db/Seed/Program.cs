// Stand-in for the Firebird database's starting data: EnsureCreated on the project's EntitiesContext
// (connection from VisualContab.conexao beside this program), then the rows the programs need,
// each inserted only when its key is missing.
using System;
using System.Linq;
using Drararel.Framework.Core.Extender;
using Drararel.VisualContab.DataAccess.Context;
using Drararel.VisualContab.DomainModel.ControleAcesso;
using Drararel.VisualContab.Domain.Geral;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.FolhaPagamento.Tabelas;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DomainModel.Reinf.Controle;
using Microsoft.EntityFrameworkCore;

namespace VisualContab.Seed
{
    /// <summary>
    /// Opens the project's EntitiesContext, creates the tables when EnsureCreated finds none, then
    /// writes the reference and sample rows in batches with SaveChanges between them, for example
    /// the counter before the office and company that name ContadorId 1. Each row goes through Add,
    /// which looks the row up by the key values given after it, so running the program again adds
    /// only what is absent. The certificate serial read from VC_CERT_SERIAL is stored on both the
    /// office and the company, and is null there when the variable is unset. The pending EFD-Reinf
    /// and eSocial control rows are added only while their tables are empty. The program returns 0
    /// once the last save is done.
    /// </summary>
    public static class Program
    {
        public static int Main()
        {
            using var db = new EntitiesContext();
            var serial = Environment.GetEnvironmentVariable("VC_CERT_SERIAL");
            var inicio = new DateTime(2020, 1, 1); // the company's first period
            Console.WriteLine(db.Database.EnsureCreated() ? "Tables created." : "Tables already there.");

            Add(db, new Controle { ControleId = 1, Nome = "ESCRITORIO MODELO LTDA", Fantasia = "ESCRITORIO MODELO", Cnpj = "11444777000161", Versao = "1.0.0" }, 1);
            // EventosFolhaComplementar / EventosDecimoTerceiro are parsed as comma-separated ints.
            Add(db, new Parametro { Sempre30 = 30, TipoAmbiente = 1, EventosFolhaComplementar = "0", EventosDecimoTerceiro = "0" }, 30);
            // Login compares SENHA with StringExtender.Criptografa(typed password): user admin, password admin.
            Add(db, new Usuario { UsuarioId = 1, Nome = "admin", Senha = "admin".Criptografa(), ControleAcessoPorEmpresa = 0 }, 1);
            foreach (var (id, desc) in new[] { (1, "CNPJ"), (2, "CEI"), (3, "CPF"), (4, "CNO") })
                Add(db, new TipoInscricao { TipoInscricaoId = id, Descricao = desc }, id);
            Add(db, new Municipio { MunicipioId = 1, Nome = "SÃO PAULO", UF = "SP", Rais = "3550308" }, 1);
            // Brazil: the nationality TrabalhadorService checks against 1058.
            Add(db, new Pais { PaisId = 1058, Nome = "BRASIL", Nacionalidade = 10, DescricaoNacionalidade = "BRASILEIRA" }, 1058);
            // Payment kinds that a Financeiro settlement (FinanceiroBaixa.EspecieId) must name.
            foreach (var (id, desc) in new[] { (1, "DINHEIRO"), (2, "CHEQUE"), (3, "CARTÃO"), (4, "DEPÓSITO") })
                Add(db, new Especie { EspecieId = id, Descricao = desc }, id);
            foreach (var (id, cod, desc) in EventosESocial)
                Add(db, new TipoEvento { TipoEventoId = id, Descricao = cod, Descricao2 = desc, Grupo = GrupoESocial(cod), OrdemEnvio = GrupoESocial(cod) * 100 + id }, id);
            foreach (var (id, cod, desc) in EventosReinf)
                Add(db, new ReinfTipoEvento { TipoEventoId = id, Descricao = cod, Descricao2 = desc }, id);
            db.SaveChanges();

            Add(db, new Contador { ContadorId = 1, Nome = "CONTADOR MODELO", CPF = "52998224725", Crc = "1SP123456", UfCrc = "SP", MunicipioId = 1 }, 1);
            db.SaveChanges();
            Add(db, new Escritorio { EscritorioId = 1, Nome = "ESCRITORIO MODELO LTDA", TipoInscricaoId = 1, Cnpj = "11444777000161", Email = "escritorio@example.com", ContadorId = 1, NumeroCertificado = serial }, 1);
            Add(db, new Empresa
            {
                EmpresaId = 1, Nome = "EMPRESA MODELO LTDA", Fantasia = "EMPRESA MODELO", Ativo = 1, TipoInscricaoId = 1, Cnpj = "11222333000181",
                MunicipioId = 1, Endereco = "RUA MODELO", Numero = "100", Bairro = "CENTRO", Cep = "01001000", Email = "empresa@example.com",
                InicioAtivdade = inicio, GeraFolha = 1, GeraESocial = 1, ContadorId = 1, NumeroCertificado = serial,
            }, 1);
            db.SaveChanges();

            // eSocial S-1000 (TransmissaoS1000) and EFD-Reinf R-1000 read the company's tax classification (enquadramento)
            // valid for the period and the electronic-register option; R-1000, for a CNPJ, also that period's closing
            // (situation of the company): all from its first period, January 2020.
            Add(db, new RegimeEstadual { RegimeEstadualId = 1, Descricao = "NORMAL" }, 1);
            db.SaveChanges();
            Add(db, new Enquadramento { EmpresaId = 1, Periodo = inicio, RegimeEstadualId = 1, RegimeFederalId = 1, ClassificacaoTributariaId = 99, FAP = 1, AliquotaRatSat = 1, FpasId = 515,
                IndicativoEscrituracao = 1 }, 1, inicio);
            Add(db, new Fechamento { EmpresaId = 1, Periodo = inicio, SituacaoEmpresa = 0 }, 1, inicio);
            db.Set<Empresa>().Find(1).RegEletronicoEmpregados ??= 1;
            db.SaveChanges();

            // Payroll reference rows: kinship types (eSocial table 07, id = code), banks, payslip types, the
            // natures of the events (eSocial table 03, which an Evento's RubricaId names) and the events the payroll
            // run writes (1 salary, 81 pro-labore, 501 INSS; InssESocial = codIncCP, 11 = monthly base, 31 = employee's
            // contribution), and the INSS ceiling (Base) by year, the table InssService reads.
            foreach (var (id, desc) in new[] { (1, "Cônjuge"), (2, "Companheiro(a)"), (3, "Filho(a) ou enteado(a)"), (4, "Filho(a) ou enteado(a) universitário(a)"),
                (6, "Irmão(ã), neto(a) ou bisneto(a) sob guarda judicial"), (9, "Pais, avós e bisavós"), (10, "Menor pobre sob guarda judicial"),
                (11, "Pessoa incapaz sob tutela ou curatela"), (12, "Ex-cônjuge"), (99, "Agregado/Outros") })
                Add(db, new Parentesco { ParentescoId = id, Descricao = desc, TipoESocial = id }, id);
            foreach (var (id, nome) in new[] { (1, "BANCO DO BRASIL S.A."), (33, "BANCO SANTANDER (BRASIL) S.A."), (104, "CAIXA ECONOMICA FEDERAL"), (237, "BANCO BRADESCO S.A."), (341, "ITAU UNIBANCO S.A.") })
                Add(db, new Banco { BancoId = id, Nome = nome }, id);
            Add(db, new DemonstrativoTipo { DemonstrativoTipoId = 1, Descricao = "FOLHA MENSAL", Sigla = "FOL", TipoPagamento = 1 }, 1);
            Add(db, new DemonstrativoTipo { DemonstrativoTipoId = 4, Descricao = "RETIRADA PRO-LABORE", Sigla = "RET", TipoPagamento = 1 }, 4);
            foreach (var (id, nome) in new[] { (1000, "Salário, vencimento, soldo"), (3506, "Retiradas (pró-labore) de diretores proprietários"), (9201, "Contribuição Previdenciária") })
                Add(db, new Rubrica { RubricaId = id, Nome = nome, Descricao = nome }, id);
            db.SaveChanges();
            foreach (var (id, desc, pd, rubrica, tipo, inss, irrf, fgts) in new[] { (1, "SALARIO", 0, 1000, 1, 11, 11, 11), (81, "PRO-LABORE", 0, 3506, 1, 11, 11, 0), (501, "INSS", 1, 9201, 2, 31, 41, 0) })
                Add(db, new Evento { EventoId = id, Descricao = desc, ProventoDesconto = pd, RubricaId = rubrica, TipoRubricaESocial = tipo, InssESocial = inss, IrrfESocial = irrf, FgtsESocial = fgts, ChaveESocial = id * 10000 + id }, id);
            foreach (var (ano, teto) in new[] { (2023, 7507.49), (2024, 7786.02), (2025, 8157.41) })
                Add(db, new TabelaINSS { Periodo = new DateTime(ano, 1, 1), Base = teto, Aliquota = 11 }, new DateTime(ano, 1, 1));
            // The employee register's lookups: sex (its code is the description's first letter), education (grauInstr in
            // ESOCIAL); race/colour, marital status and admission type with the ids that the eSocial builders translate to
            // racaCor, estCiv and tpAdmissao (TransmissaoHelper.3 and .6); the salary register's: salary unit (undSalFixo in
            // ESOCIAL) and payment form (no eSocial table).
            foreach (var (id, desc) in new[] { (1, "MASCULINO"), (2, "FEMININO") })
                Add(db, new Sexo { SexoId = id, Descricao = desc }, id);
            foreach (var (id, desc) in new[] { (1, "Indígena"), (2, "Branca"), (4, "Preta"), (6, "Amarela"), (8, "Parda"), (9, "Não informado") })
                Add(db, new Raca { RacaId = id, Descricao = desc }, id);
            foreach (var (id, desc) in new[] { (1, "Solteiro"), (2, "Casado"), (3, "Viúvo"), (4, "Separado"), (5, "Divorciado") })
                Add(db, new EstadoCivil { EstadoCivilId = id, Descricao = desc }, id);
            foreach (var (id, desc) in new[] { (1, "Analfabeto"), (2, "Até o 5º ano incompleto do ensino fundamental"), (3, "5º ano completo do ensino fundamental"),
                (4, "Do 6º ao 9º ano do ensino fundamental incompleto"), (5, "Ensino fundamental completo"), (6, "Ensino médio incompleto"), (7, "Ensino médio completo"),
                (8, "Educação superior incompleta"), (9, "Educação superior completa"), (10, "Pós-graduação completa"), (11, "Mestrado completo"), (12, "Doutorado completo") })
                Add(db, new Instrucao { InstrucaoId = id, Descricao = desc, CodigoESocial = id }, id);
            foreach (var (id, desc) in new[] { (1, "Admissão"), (5, "Transferência de empresa do mesmo grupo econômico"),
                (6, "Transferência por motivo de sucessão, incorporação, cisão ou fusão"), (8, "Mudança de CPF") })
                Add(db, new Admissao { AdmissaoId = id, Descricao = desc }, id);
            foreach (var (id, desc) in new[] { (1, "Por hora"), (2, "Por dia"), (3, "Por semana"), (4, "Por quinzena"), (5, "Por mês"), (6, "Por tarefa"),
                (7, "Não aplicável - salário exclusivamente variável") })
                Add(db, new TipoSalario { TipoSalarioId = id, Descricao = desc, CodigoESocial = id }, id);
            foreach (var (id, desc) in new[] { (1, "DINHEIRO"), (2, "CHEQUE"), (3, "CRÉDITO EM CONTA") })
                Add(db, new FormaPagamento { FormaPagamentoId = id, Descricao = desc }, id);
            // Disability types with the ids that TransmissaoHelper.6 ObterInformacaoDeficiencia maps; 0 (none) sends no block
            // and, being the key's default, goes in by SQL, as EF would let the identity number it. Dismissal reasons with their
            // code in eSocial table 19 (mtvDeslig, S-2299); the director's end of term with its S-2399 code (mtvDesligTSV).
            if (db.Set<TipoDeficiencia>().Find(0) == null)
                db.Database.ExecuteSqlInterpolated($"INSERT INTO \"TIPODEFICIENCIA\" (\"TIPODEFICIENCIAID\", \"DESCRICAO\") VALUES ({0}, {"Nenhuma"})");
            foreach (var (id, desc) in new[] { (1, "Física"), (2, "Auditiva"), (3, "Visual"), (4, "Intelectual/Mental"), (5, "Múltipla"), (6, "Reabilitado") })
                Add(db, new TipoDeficiencia { TipoDeficienciaId = id, Descricao = desc }, id);
            foreach (var (id, motivo, codigo) in new[] { (1, "DISPENSA COM JUSTA CAUSA", 1), (2, "DISPENSA SEM JUSTA CAUSA", 2), (3, "TÉRMINO DO CONTRATO A TERMO", 6),
                (4, "PEDIDO DE DEMISSÃO", 7), (5, "ACORDO ENTRE AS PARTES", 33), (6, "TÉRMINO DE MANDATO DE DIRETOR NÃO EMPREGADO", 2) })
                Add(db, new Demissao { DemissaoId = id, Motivo = motivo, ESocial = codigo }, id);
            db.SaveChanges();
            // Nothing here creates the desks' event rows: a new database starts with the company's events pending,
            // EFD-Reinf R-1000 and R-2099, eSocial S-1000.
            if (!db.Set<ReinfControle>().Any())
                foreach (var tipo in new[] { 1, 10 })
                    db.Add(new ReinfControle { EmpresaId = 1, ReinfTipoEventoId = tipo, Periodo = inicio, DataEvento = inicio, Acao = "I", TipoAmbiente = 1 });
            if (!db.Set<ESocialControle>().Any())
                db.Add(new ESocialControle { EmpresaId = 1, TipoEventoId = 1, Periodo = inicio, DataEvento = inicio, Acao = "I", TipoAmbiente = 1 });
            db.SaveChanges();
            Console.WriteLine("Starting rows present.");
            return 0;
        }

        static void Add<T>(DbContext db, T row, params object[] key) where T : class
        {
            if (db.Set<T>().Find(key) == null) db.Set<T>().Add(row);
        }

        // 1 tables, 2 non-periodic, 3 periodic, 0 totalisers (returned, never sent).
        static int GrupoESocial(string cod) =>
            cod.StartsWith("S-10") ? 1 : cod.StartsWith("S-12") || cod == "S-1300" ? 3 : cod.StartsWith("S-50") ? 0 : 2;

        // Ids as Services' Sped/eSocial/Factory/FactoryTransmissao and TransmissaoHelper use them, and the totalisers' as
        // ConsultaEnvioLoteESocial.TratarRetorno writes them (44 S-5011, 45 S-5012, 48 S-5003).
        static readonly (int, string, string)[] EventosESocial =
        {
            (1, "S-1000", "Informações do Empregador/Contribuinte/Órgão Público"),
            (2, "S-1005", "Tabela de Estabelecimentos, Obras ou Unidades de Órgãos Públicos"),
            (3, "S-1010", "Tabela de Rubricas"),
            (4, "S-1020", "Tabela de Lotações Tributárias"),
            (5, "S-1030", "Tabela de Cargos/Empregos Públicos"),
            (6, "S-1035", "Tabela de Carreiras Públicas"),
            (7, "S-1040", "Tabela de Funções/Cargos em Comissão"),
            (8, "S-1050", "Tabela de Horários/Turnos de Trabalho"),
            (9, "S-1060", "Tabela de Ambientes de Trabalho"),
            (10, "S-1070", "Tabela de Processos Administrativos/Judiciais"),
            (11, "S-1080", "Tabela de Operadores Portuários"),
            (12, "S-1200", "Remuneração de Trabalhador vinculado ao RGPS"),
            (13, "S-1202", "Remuneração de Servidor vinculado a RPPS"),
            (14, "S-1207", "Benefícios - Entes Públicos"),
            (15, "S-1210", "Pagamentos de Rendimentos do Trabalho"),
            (16, "S-1250", "Aquisição de Produção Rural"),
            (17, "S-1260", "Comercialização da Produção Rural Pessoa Física"),
            (18, "S-1270", "Contratação de Trabalhadores Avulsos Não Portuários"),
            (19, "S-1280", "Informações Complementares aos Eventos Periódicos"),
            (20, "S-1295", "Solicitação de Totalização para Pagamento em Contingência"),
            (21, "S-1298", "Reabertura dos Eventos Periódicos"),
            (22, "S-1299", "Fechamento dos Eventos Periódicos"),
            (23, "S-1300", "Contribuição Sindical Patronal"),
            (24, "S-2190", "Registro Preliminar de Trabalhador"),
            (25, "S-2200", "Cadastramento Inicial do Vínculo e Admissão/Ingresso de Trabalhador"),
            (26, "S-2205", "Alteração de Dados Cadastrais do Trabalhador"),
            (27, "S-2206", "Alteração de Contrato de Trabalho/Relação Estatutária"),
            (28, "S-2210", "Comunicação de Acidente de Trabalho"),
            (29, "S-2220", "Monitoramento da Saúde do Trabalhador"),
            (30, "S-2230", "Afastamento Temporário"),
            (31, "S-2240", "Condições Ambientais do Trabalho - Agentes Nocivos"),
            (32, "S-2241", "Insalubridade, Periculosidade e Aposentadoria Especial"),
            (33, "S-2250", "Aviso Prévio"),
            (34, "S-2260", "Convocação para Trabalho Intermitente"),
            (35, "S-2298", "Reintegração/Outros Provimentos"),
            (36, "S-2299", "Desligamento"),
            (37, "S-2300", "Trabalhador Sem Vínculo de Emprego/Estatutário - Início"),
            (38, "S-2306", "Trabalhador Sem Vínculo de Emprego/Estatutário - Alteração Contratual"),
            (39, "S-2399", "Trabalhador Sem Vínculo de Emprego/Estatutário - Término"),
            (40, "S-2400", "Cadastro de Beneficiário - Entes Públicos - Início"),
            (41, "S-3000", "Exclusão de Eventos"),
            (42, "S-5001", "Informações das Contribuições Sociais por Trabalhador"),
            (43, "S-5002", "Imposto de Renda Retido na Fonte por Trabalhador"),
            (44, "S-5011", "Informações das Contribuições Sociais Consolidadas por Contribuinte"),
            (45, "S-5012", "Imposto de Renda Retido na Fonte Consolidado por Contribuinte"),
            (46, "S-5013", "Informações do FGTS Consolidadas por Contribuinte"),
            (47, "S-2221", "Exame Toxicológico do Motorista Profissional Empregado"),
            (48, "S-5003", "Informações do FGTS por Trabalhador"),
        };

        // Ids as Services' Sped/Reinf/Factory/FactoryTransmissao and ReinfService use them (14 = R-9000).
        static readonly (int, string, string)[] EventosReinf =
        {
            (1, "R-1000", "Informações do Contribuinte"),
            (2, "R-1070", "Tabela de Processos Administrativos/Judiciais"),
            (3, "R-2010", "Retenção Contribuição Previdenciária - Serviços Tomados"),
            (4, "R-2020", "Retenção Contribuição Previdenciária - Serviços Prestados"),
            (5, "R-2030", "Recursos Recebidos por Associação Desportiva"),
            (6, "R-2040", "Recursos Repassados para Associação Desportiva"),
            (7, "R-2050", "Comercialização da Produção por Produtor Rural PJ/Agroindústria"),
            (8, "R-2060", "Contribuição Previdenciária sobre a Receita Bruta - CPRB"),
            (9, "R-2098", "Reabertura dos Eventos Periódicos"),
            (10, "R-2099", "Fechamento dos Eventos Periódicos"),
            (11, "R-3010", "Receita de Espetáculo Desportivo"),
            (12, "R-5001", "Informações das bases e dos tributos consolidados por evento"),
            (13, "R-5011", "Informações de bases e tributos consolidadas por período de apuração"),
            (14, "R-9000", "Exclusão de Eventos"),
            (15, "R-2055", "Aquisição de Produção Rural"),
            (16, "R-4010", "Pagamentos/créditos a beneficiário pessoa física"),
            (17, "R-4020", "Pagamentos/créditos a beneficiário pessoa jurídica"),
            (18, "R-4080", "Retenção no recebimento"),
            (19, "R-4099", "Fechamento/reabertura dos eventos da série R-4000"),
        };
    }
}
