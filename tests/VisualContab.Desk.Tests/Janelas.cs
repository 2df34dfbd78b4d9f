using System.Reflection;
using System.Windows.Forms;

namespace VisualContab.Desk.Tests
{
    /// <summary>What the desk tests do to the forms: find a control by name, click a grid cell, answer the dialogs.</summary>
    static class Janelas
    {
        public static T Controle<T>(Control pai, string nome) where T : Control => (T)pai.Controls.Find(nome, true).Single();

        /// <summary>A click on a link or button cell: it becomes the current cell and the grid raises CellContentClick.</summary>
        public static void ClicarCelula(DataGridView grid, string coluna, int linha)
        {
            grid.CurrentCell = grid.Rows[linha].Cells[coluna];
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns[coluna].Index, linha) });
        }

        /// <summary>
        /// Runs the action while a timer on this thread, the one the modal loops run on, answers each dialog it opens
        /// (MessageBox or the desk's own windows) with Yes; returns what each showed: ler's text, or its title.
        /// </summary>
        public static List<string> Responder(Action acao, Func<Form, string> ler = null)
        {
            var vistos = new List<string>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        vistos.Add(ler?.Invoke(f) ?? f.Text);
                        f.DialogResult = DialogResult.Yes;
                    }
                };
                timer.Start();
                acao();
            }
            return vistos;
        }
    }
}
