// Stand-in for FastReport.Web.WebReport: the callers only reach the Report it wraps.
namespace FastReport.Web
{
    public class WebReport
    {
        public Report Report { get; set; } = new Report();
    }
}
