/*
 * Holds a FastReport WebReport for a view to render.
 */
using FastReport.Web;

namespace Drararel.VisualContab.Api.Reports
{
    public class VisualizarRelatorioViewModel
    {
        public WebReport WebReport { get; set; }
    }
}
