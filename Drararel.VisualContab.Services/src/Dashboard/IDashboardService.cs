/*
 * Contract that returns the dashboard data as one DTO, with no parameters.
 */
namespace Drararel.VisualContab.Services.Dashboard
{
    public interface IDashboardService
    {
        DashboardDTO GetDashboard();
    }
}
