using System;
using System.IO;

namespace Drararel.Framework.Core.Utils
{
    /// <summary>
    /// The database connection string lives in one small text file beside the running program,
    /// VisualContab.conexao, holding a single connection-string line.
    /// </summary>
    public static class ConnectionStringArquivoConfig
    {
        public const string NomeArquivo = "VisualContab.conexao";

        public static string GetConnectionConfigFile()
        {
            var caminho = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, NomeArquivo);
            if (!File.Exists(caminho))
                throw new FileNotFoundException("Arquivo de conexão não encontrado: " + caminho, caminho);
            return File.ReadAllText(caminho).Trim();
        }
    }
}
