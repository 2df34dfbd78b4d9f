/*
 * Exercises the payroll routes of the Web API end to end against a shared database, using the
 * ApiTestBase helpers plus direct EntitiesContext writes for the rows no route creates. Each test
 * makes its own worker with Socio or the Funcionario helper, runs its checks inside try and undoes
 * its rows in finally, so cleanup runs even when an assertion fails. The two payroll-run tests
 * post to Processamento and then read the written payslip lines straight from the database to
 * check event ids and amounts. The class is in the xUnit collection "database", so its tests do
 * not run in parallel with other tests of that collection.
 */
using System.Net;
using System.Net.Http.Json;
using Drararel.VisualContab.DataAccess.Context;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.FolhaPagamento.SST;
using Drararel.VisualContab.DomainModel.Geral;
using Xunit;

namespace VisualContab.Tests
{
    /// <summary>Web API payroll: dependents, loans, toxicology exams, payslips, the payroll run and the payslip export.</summary>
    [Collection("database")]
    public class ApiFolhaPagamentoTests : ApiTestBase
    {
        public ApiFolhaPagamentoTests(ApiFixture api) : base(api) { }

        /// <summary>
        /// A partner of company 1 through POST /FolhaPagamento/Trabalhador (a Tipo other than F or S gets the common
        /// checks only) and his SOCIOS row, which his dependents and withdrawals reference and no route writes.
        /// </summary>
        private async Task<int> Socio(string nome)
        {
            // item2 is the saved worker; its socioId and trabalhadorIdBanco are read back so the
            // SOCIOS row carries the same ids the service assigned.
            var t = (await Json(await Client.PostAsJsonAsync("/FolhaPagamento/Trabalhador", new { empresaId = 1, nome, tipo = "A" }))).GetProperty("item2");
            var socio = new Socio { EmpresaId = 1, SocioId = t.GetProperty("socioId").GetInt32(), TrabalhadorIdBanco = t.GetProperty("trabalhadorIdBanco").GetInt32(), Nome = nome };
            using var db = new EntitiesContext();
            db.Socios.Add(socio);
            db.SaveChanges();
            // TrabalhadorIdBanco is the id the routes below take as trabalhadorId, and the payslip
            // lines of these tests store it in SocioId.
            return socio.TrabalhadorIdBanco;
        }

        /// <summary>Removes the partner's payslip lines, dependents and SOCIOS row, then DELETE /FolhaPagamento/Trabalhador (the rest cascades).</summary>
        private async Task Remover(int id)
        {
            using (var db = new EntitiesContext())
            {
                // Matched on SocioId, which in these tests holds the worker's TrabalhadorIdBanco;
                // all three removals are saved together before the route is called.
                db.DemonstrativoEvento.RemoveRange(db.DemonstrativoEvento.Where(e => e.SocioId == id));
                db.Dependente.RemoveRange(db.Dependente.Where(d => d.TrabalhadorId == id));
                // Limited to company 1, the only company Socio creates partners in.
                db.Socios.RemoveRange(db.Socios.Where(s => s.EmpresaId == 1 && s.TrabalhadorIdBanco == id));
                db.SaveChanges();
            }
            // The delete answers 202 Accepted; Json fails the test on any other status.
            await Json(await Client.DeleteAsync($"/FolhaPagamento/Trabalhador?id={id}"), HttpStatusCode.Accepted);
        }

        [Fact]
        public async Task Dependente_RoundTrip_AndValidation()
        {
            var id = await Socio("SOCIO DEPENDENTE API");
            try
            {
                // An empty name must be refused with 400 and the service's message before the
                // valid round trip runs.
                await Invalido("/FolhaPagamento/Dependente", new { nome = "", trabalhadorId = id, parentescoId = 3 }, "Nome deve conter um valor");
                await RoundTrip("/FolhaPagamento/Dependente", "dependenteId", "nome", new() { ["nome"] = "DEPENDENTE TESTE API", ["trabalhadorId"] = id, ["parentescoId"] = 3 }, "nome");
            }
            finally { await Remover(id); }
        }

        [Fact]
        public async Task Emprestimo_RoundTrip_AndItsInstallments()
        {
            var id = await Socio("SOCIO EMPRESTIMO API");
            // Corpo captures id; only the contract number and the instalment count change between
            // the bodies below.
            Dictionary<string, object> Corpo(string contrato, int parcelas) => new()
            {
                ["trabalhadorId"] = id, ["bancoId"] = 341, ["contratoNumero"] = contrato, ["contratoInicio"] = "2024-01-10",
                ["contratoValor"] = 3000, ["descontoInicio"] = "2024-02-01", ["parcelaQtd"] = parcelas
            };
            try
            {
                // Zero instalments is refused.
                await Invalido("/FolhaPagamento/Emprestimo", Corpo("CTR X", 0), "Quantidade de parcelas deve ser maior que zero.");
                await RoundTrip("/FolhaPagamento/Emprestimo", "emprestimoId", "contratoNumero", Corpo("CTR-TESTE-API", 3), "contratoNumero");

                // A separate loan for the instalment checks, since RoundTrip deletes its own loan
                // before it returns.
                var emprestimo = await Criar("/FolhaPagamento/Emprestimo", Corpo("CTR-PARCELAS-API", 3), "emprestimoId");
                await Invalido("/FolhaPagamento/EmprestimoItem", new { emprestimoId = emprestimo, parcela = 1, periodo = "2024-02-01", valor = 0 }, "Valor deve ser maior que zero.");
                // The dictionary is reused for the PUT, so the id returned by Criar is written
                // back into it first.
                var parcela = new Dictionary<string, object> { ["emprestimoId"] = emprestimo, ["parcela"] = 1, ["periodo"] = "2024-02-01", ["valor"] = 1000, ["pago"] = 0 };
                parcela["emprestimoItemId"] = await Criar("/FolhaPagamento/EmprestimoItem", parcela, "emprestimoItemId");
                // ByEmprestimo answers a bare array, hence GetArrayLength, while the filtered list
                // further down answers a page object with totalCount.
                Assert.Equal(1, (await Get($"/FolhaPagamento/EmprestimoItem/ByEmprestimo/{emprestimo}")).GetArrayLength());
                parcela["pago"] = 1;
                // After pago goes from 0 to 1, a count of 1 on the pago=1 filter shows the PUT
                // reached the stored instalment.
                await Json(await Client.PutAsJsonAsync("/FolhaPagamento/EmprestimoItem", parcela), HttpStatusCode.Accepted);
                Assert.Equal(1, (await Get($"/FolhaPagamento/EmprestimoItem?emprestimoId={emprestimo}&pago=1")).GetProperty("totalCount").GetInt32());
                await Json(await Client.DeleteAsync($"/FolhaPagamento/EmprestimoItem?id={parcela["emprestimoItemId"]}"), HttpStatusCode.Accepted);
                Assert.Equal(0, (await Get($"/FolhaPagamento/EmprestimoItem/ByEmprestimo/{emprestimo}")).GetArrayLength());
                // The loan is deleted here, after its instalment; Remover in finally only handles
                // the worker and his rows.
                await Json(await Client.DeleteAsync($"/FolhaPagamento/Emprestimo?id={emprestimo}"), HttpStatusCode.Accepted);
            }
            finally { await Remover(id); }
        }

        [Fact]
        public async Task ExameToxicologico_CreateListUpdate_AndDeleteMarksIt()
        {
            var id = await Socio("SOCIO EXAME API");
            // Written straight to the database with a fixed id; the CPF is the same one the CPF
            // attribute accepts in FrameworkTests.
            var medico = new Medico { MedicoId = 990001, Nome = "MEDICO TESTE API", OrgaoClasse = 1, CRM = "123456", UF = "SP", CPF = "52998224725" };
            using (var db = new EntitiesContext()) { db.Medico.Add(medico); db.SaveChanges(); }
            var exame = new Dictionary<string, object>
            {
                ["trabalhadorId"] = id, ["dataExame"] = "2024-03-05", ["cnpjLaboratorio"] = "11222333000181", ["codigoSequencialExame"] = "12345", ["medicoId"] = medico.MedicoId
            };
            try
            {
                // A 5-character sequential code is refused; the next value has the 11 characters
                // the message asks for.
                await Invalido("/FolhaPagamento/ExameToxicologico", exame, "O codigo sequencial é inválido, deve obter 11 caracteres.");
                exame["codigoSequencialExame"] = "SP123456789";
                exame["exameToxicologicoId"] = await Criar("/FolhaPagamento/ExameToxicologico", exame, "exameToxicologicoId");
                // The list filter on trabalhadorId and dataExame finds exactly the created exam.
                Assert.Equal(1, (await Get($"/FolhaPagamento/ExameToxicologico?trabalhadorId={id}&dataExame=2024-03-05")).GetProperty("totalCount").GetInt32());
                exame["dataExame"] = "2024-03-06";
                // PUT sends the whole dictionary, with the id stored after Criar and only
                // dataExame changed.
                await Json(await Client.PutAsJsonAsync("/FolhaPagamento/ExameToxicologico", exame), HttpStatusCode.Accepted);
                // Details still returns the same sequential code after the date change.
                Assert.Equal("SP123456789", (await Get($"/FolhaPagamento/ExameToxicologico/Details?id={exame["exameToxicologicoId"]}")).GetProperty("codigoSequencialExame").GetString());
                Assert.Equal(1, (await Get($"/FolhaPagamento/ExameToxicologico?trabalhadorId={id}&dataExame=2024-03-06")).GetProperty("totalCount").GetInt32());

                await Json(await Client.DeleteAsync($"/FolhaPagamento/ExameToxicologico?id={exame["exameToxicologicoId"]}"), HttpStatusCode.Accepted);
                // The delete is logical: the list stops counting the exam, but the row stays with
                // DataExclusão set, and Single also proves it is this worker's only exam row.
                Assert.Equal(0, (await Get($"/FolhaPagamento/ExameToxicologico?trabalhadorId={id}")).GetProperty("totalCount").GetInt32());
                using var db = new EntitiesContext();
                Assert.NotNull(db.ExameToxicologico.Single(e => e.TrabalhadorId == id).DataExclusão);
            }
            finally
            {
                // The doctor is removed only after Remover, once the worker and his rows are gone.
                await Remover(id);
                using var db = new EntitiesContext();
                db.Medico.Remove(db.Medico.Find(medico.MedicoId));
                db.SaveChanges();
            }
        }

        [Fact]
        public async Task DemonstrativoFolha_RoundTrip_AndItsLines_WithPayslipPdf()
        {
            Dictionary<string, object> Folha(string descricao) => new()
            {
                ["empresaId"] = 1, ["demonstrativoTipoId"] = 1, ["apuracao"] = 1, ["periodoInicial"] = "2024-05-01",
                ["periodoFinal"] = "2024-05-31", ["dataPagamento"] = "2024-06-05", ["descricao"] = descricao
            };
            // This sheet serves only the generic round trip and is deleted before the payslip part
            // starts.
            await RoundTrip("/FolhaPagamento/DemonstrativoFolha", "demonstrativoFolhaId", "descricao", Folha("FOLHA TESTE API"), "descricao");

            var id = await Socio("SOCIO HOLERITE API");
            // A second sheet holds the payslip line; finally deletes it.
            var folha = await Criar("/FolhaPagamento/DemonstrativoFolha", Folha("FOLHA HOLERITE API"), "demonstrativoFolhaId");
            try
            {
                // socioId carries the worker's TrabalhadorIdBanco; event 999999 is expected to
                // match no event, so the first POST is refused.
                var linha = new Dictionary<string, object> { ["demonstrativoFolhaId"] = folha, ["eventoId"] = 999999, ["socioId"] = id, ["dia"] = "2024-05-01", ["provento"] = 4321.5 };
                await Invalido("/FolhaPagamento/DemonstrativoEvento", linha, "Evento não encontrado.");
                // With event 1 the line is accepted, and the report is then expected to show
                // SALARIO.
                linha["eventoId"] = 1;
                linha["demonstrativoEventoId"] = await Criar("/FolhaPagamento/DemonstrativoEvento", linha, "demonstrativoEventoId");
                linha["provento"] = 5432.1;
                await Json(await Client.PutAsJsonAsync("/FolhaPagamento/DemonstrativoEvento", linha), HttpStatusCode.Accepted);
                var lista = await Get($"/FolhaPagamento/DemonstrativoEvento?trabalhadorId={id}&demonstrativoFolhaId={folha}");
                // The only line shows the PUT's value: 4321.5 became 5432.1.
                Assert.Equal(5432.1, lista.GetProperty("items")[0].GetProperty("provento").GetDouble());

                // The report names the worker as "id - name" and formats 5432.1 with a thousands
                // comma and two decimals, 5,432.10.
                var pdf = await Pdf($"/FolhaPagamento/DemonstrativoEvento/Report?trabalhadorId={id}&demonstrativoFolhaId={folha}");
                Assert.Contains($"{id} - SOCIO HOLERITE API", pdf);
                Assert.Contains("SALARIO", pdf);
                Assert.Contains("5,432.10", pdf);

                await Json(await Client.DeleteAsync($"/FolhaPagamento/DemonstrativoEvento?id={linha["demonstrativoEventoId"]}"), HttpStatusCode.Accepted);
                // A total of 0 shows the line's delete took effect.
                Assert.Equal(0, (await Get($"/FolhaPagamento/DemonstrativoEvento?trabalhadorId={id}&demonstrativoFolhaId={folha}")).GetProperty("totalCount").GetInt32());
            }
            finally
            {
                // The sheet's delete status is not checked, and it runs before Remover.
                await Client.DeleteAsync($"/FolhaPagamento/DemonstrativoFolha?id={folha}");
                await Remover(id);
            }
        }

        [Fact]
        public async Task PayrollRun_WritesTheLinesWithInss_ThenPayslipExportAndPdf()
        {
            var id = await Socio("SOCIO FOLHA API");
            // Stays null until the run's lines are read; the cleanup filter then matches no sheet.
            int? folha = null;
            try
            {
                using (var db = new EntitiesContext())
                {
                    // A withdrawal of 5000 dated January 2024 is this partner's only pay; SocioId
                    // comes from the SOCIOS row Socio wrote.
                    db.Retirada.Add(new Retirada { EmpresaId = 1, SocioId = db.Socios.Single(s => s.TrabalhadorIdBanco == id).SocioId, Periodo = new DateTime(2024, 1, 1), TrabalhadorId = id, Valor = 5000 });
                    db.SaveChanges();
                }
                // An empty worker list is refused with 400.
                await Invalido("/FolhaPagamento/Processamento", new { periodo = "2024-03-15", tipo = 4, listTrabalhadores = Array.Empty<int>() }, "Informar ao menos trabalhador para processamento");
                // Run type 4 for March 2024; the 5000 line asserted below shows the January
                // withdrawal is still used for this period.
                await Json(await Client.PostAsJsonAsync("/FolhaPagamento/Processamento", new { periodo = "2024-03-15", tipo = 4, listTrabalhadores = new[] { id } }));

                using (var db = new EntitiesContext())
                {
                    var linhas = db.DemonstrativoEvento.Where(e => e.SocioId == id).OrderBy(e => e.EventoId).ToList();
                    // Event 81 carries the pay and 501 the INSS, 11% of 5000 = 550, compared to
                    // two decimals.
                    Assert.Equal(new[] { 81, 501 }, linhas.Select(l => l.EventoId));
                    Assert.Equal(5000, linhas[0].Provento);
                    Assert.Equal(550, linhas[1].Desconto, 2);
                    // The run created the sheet itself; its id is taken from a written line, and
                    // its type equals the run's tipo 4.
                    folha = linhas[0].DemonstrativoFolhaId;
                    Assert.Equal(4, db.DemonstrativoFolha.Find(folha).DemonstrativoTipoId);
                }

                // filtro joins company and worker with a dash; the export lists the same two
                // events in the same order.
                var exportado = await Get($"/FolhaPagamento/Relatorio/Demonstrativo/Export?filtro=1-{id}");
                Assert.Equal(new[] { 81, 501 }, exportado.GetProperty("items").EnumerateArray().Select(i => i.GetProperty("eventoId").GetInt32()));
                // The report filter adds the sheet id as a third part.
                var pdf = await Pdf($"/FolhaPagamento/Relatorio/Demonstrativo/Report?filtro=1-{id}-{folha}");
                Assert.Contains($"{id} - SOCIO FOLHA API", pdf);
                Assert.Contains("PRO-LABORE", pdf);
                Assert.Contains("(INSS)", pdf);
                // Discounts print in parentheses: 550 appears as (550.00).
                Assert.Contains("(550.00)", pdf);
            }
            finally
            {
                await Remover(id);
                using var db = new EntitiesContext();
                // The sheet is deleted only when no payslip line references it any more; with
                // folha still null the filter matches nothing.
                db.DemonstrativoFolha.RemoveRange(db.DemonstrativoFolha.Where(f => f.DemonstrativoFolhaId == folha && !db.DemonstrativoEvento.Any(e => e.DemonstrativoFolhaId == folha)));
                db.SaveChanges();
            }
        }

        /// <summary>
        /// A salary payroll (type 1) for an employee registered through the route, with his FUNCIONARIOS and SALARIOS rows
        /// (no route writes them; the FUNCIONARIOS row names the seeded disability type 0, none): 10000 in 2024 gives the salary
        /// line and INSS of 11% of that year's ceiling, 7786.02.
        /// </summary>
        [Fact]
        public async Task SalaryPayrollRun_WritesTheSalaryAndInssLines()
        {
            // Department, union, CBO and function come from their routes because the employee and
            // his salary reference them; finally deletes them in reverse order.
            var depto = await Criar("/FolhaPagamento/Departamento", new { descricao = "DEPTO FOLHA API" }, "departamentoId");
            var sindicato = await Criar("/FolhaPagamento/Sindicato", new { nome = "SIND FOLHA API", cnpj = "11222333000181", patronal = 0, cep = "01001000" }, "sindicatoId");
            var cbo = await Criar("/FolhaPagamento/CBO", new { descricao = "CBO FOLHA API", codigoCBO = "999905" }, "cboId");
            var funcao = await Criar("/FolhaPagamento/Funcao", new { descricao = "FUNCAO FOLHA API", cboId = cbo }, "funcaoId");
            // Funcionario fills sex, race and the other lookup ids with the first entry of each
            // list; the response t supplies those ids for the FUNCIONARIOS row.
            var t = await Funcionario("FUNCIONARIO FOLHA API", "12345678909", depto, sindicato);
            var id = t.GetProperty("trabalhadorIdBanco").GetInt32();
            int? folha = null;
            try
            {
                using (var db = new EntitiesContext())
                {
                    // The row reuses the ids from t and the same admission date Funcionario sent,
                    // so it matches the registered worker.
                    var f = new Funcionario
                    {
                        EmpresaId = 1, FuncionarioId = t.GetProperty("funcionarioId").GetInt32(), TrabalhadorIdBanco = id, Nome = "FUNCIONARIO FOLHA API", MunicipioId = 1,
                        SexoId = t.GetProperty("sexoId").GetInt32(), RacaId = t.GetProperty("racaId").GetInt32(), EstadoCivilId = t.GetProperty("estadoCivilId").GetInt32(),
                        AdmissaoId = t.GetProperty("admissaoId").GetInt32(), DataAdmissao = new DateTime(2024, 1, 2), DepartamentoId = depto, SindicatoId = sindicato,
                        TipoDeficienciaId = 0
                    };
                    db.Funcionarios.Add(f);
                    // A salary of 10000 from January 2024, tied to the function created above.
                    db.Salario.Add(new Salario { EmpresaId = 1, FuncionarioId = f.FuncionarioId, TrabalhadorId = id, Periodo = new DateTime(2024, 1, 1), Valor = 10000, TipoSalarioId = 5, FormaPagamentoId = 3, FuncaoId = funcao });
                    db.SaveChanges();
                }
                await Json(await Client.PostAsJsonAsync("/FolhaPagamento/Processamento", new { periodo = "2024-03-15", tipo = 1, listTrabalhadores = new[] { id } }));

                using (var db = new EntitiesContext())
                {
                    // An employee's lines are matched on FuncionarioId, which holds his
                    // TrabalhadorIdBanco the way SocioId did for the partner.
                    var linhas = db.DemonstrativoEvento.Where(e => e.FuncionarioId == id).OrderBy(e => e.EventoId).ToList();
                    Assert.Equal(new[] { 1, 501 }, linhas.Select(l => l.EventoId));
                    Assert.Equal(10000, linhas[0].Provento);
                    // INSS is capped: 11% of 10000 would be 1100, but 11% of 7786.02 is 856.4622,
                    // equal to 856.46 at two decimals.
                    Assert.Equal(856.46, linhas[1].Desconto, 2);
                    folha = linhas[0].DemonstrativoFolhaId;
                    Assert.Equal(1, db.DemonstrativoFolha.Find(folha).DemonstrativoTipoId);
                }

                // December 2023 comes before his first salary: the run still answers, with a salary line of 0.
                await Json(await Client.PostAsJsonAsync("/FolhaPagamento/Processamento", new { periodo = "2023-12-15", tipo = 1, listTrabalhadores = new[] { id } }));
                // Dia.Year 2023 picks the December salary line out of the two the worker now has.
                using (var db = new EntitiesContext())
                    Assert.Equal(0, db.DemonstrativoEvento.Single(e => e.FuncionarioId == id && e.EventoId == 1 && e.Dia.Year == 2023).Provento);
            }
            finally
            {
                using (var db = new EntitiesContext())
                {
                    // Sheet ids are gathered before the lines go, since afterwards nothing links
                    // those sheets to this worker.
                    var folhas = db.DemonstrativoEvento.Where(e => e.FuncionarioId == id).Select(e => e.DemonstrativoFolhaId).Distinct().ToList();
                    db.DemonstrativoEvento.RemoveRange(db.DemonstrativoEvento.Where(e => e.FuncionarioId == id));
                    // Saved first so the Any below no longer sees these lines and the sheets count
                    // as empty.
                    db.SaveChanges();
                    db.DemonstrativoFolha.RemoveRange(db.DemonstrativoFolha.Where(f => folhas.Contains(f.DemonstrativoFolhaId) && !db.DemonstrativoEvento.Any(e => e.DemonstrativoFolhaId == f.DemonstrativoFolhaId)));
                    // Removing the FUNCIONARIOS row takes its salary with it (cascade).
                    db.Funcionarios.RemoveRange(db.Funcionarios.Where(f => f.TrabalhadorIdBanco == id));
                    db.SaveChanges();
                }
                // Route deletes go worker, function, CBO, union, department, the reverse of
                // creation; their statuses are not checked.
                await Client.DeleteAsync($"/FolhaPagamento/Trabalhador?id={id}");
                await Client.DeleteAsync($"/FolhaPagamento/Funcao?id={funcao}");
                await Client.DeleteAsync($"/FolhaPagamento/CBO?id={cbo}");
                await Client.DeleteAsync($"/FolhaPagamento/Sindicato?id={sindicato}");
                await Client.DeleteAsync($"/FolhaPagamento/Departamento?id={depto}");
            }
        }
    }
}
