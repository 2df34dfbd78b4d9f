/*
 * Looks for the Reports folder that holds a given report file, checking <dir>/Reports in the
 * application folder and then up to five parent folders, nearest first. It returns the normalized
 * full path of the first folder containing the file, or an empty string when none does.
 */
using System.IO;
using FastReport;
using FastReport.Utils;
using Drararel.Framework.Core.Util;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.Framework.Utils;

namespace Drararel.VisualContab.Services.FolhaPagamento.Relatorio;
public static class RelatorioUtils
{
    public static string FindReportsFolder(string arquivofrx)
    {
        var folder = "";
        var root = Config.ApplicationFolder;
        for (int i = 0; i < 6; i++)
        {
            var dir = Path.Combine(root, "Reports");
            if (Directory.Exists(dir))
            {
                
                var fullIconv = Path.GetFullPath(dir);
                var fullPath = Path.Combine(fullIconv, arquivofrx);
                if (File.Exists(fullPath))
                {
                    folder = fullIconv;
                    break;
                }
            }
            root = Path.Combine(root, "..");
        }
        return folder;

    }
}
