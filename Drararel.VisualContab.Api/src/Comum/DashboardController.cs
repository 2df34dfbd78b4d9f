/*
 * Exposes one authenticated GET endpoint, routed by controller name, that returns whatever the
 * injected dashboard service builds, wrapped in a 200 OK response.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

using Drararel.VisualContab.Services.Dashboard;

namespace Drararel.VisualContab.Api.Controllers.Comum;

[ApiController]
[Route("[controller]")]
[Authorize]
public class DashboardController : Controller
{
    private IDashboardService dashboardService;

    public DashboardController(IDashboardService dashboardService)
    {
        this.dashboardService = dashboardService;
    }

    [HttpGet]
    public IActionResult Get()
    {
        return Ok(dashboardService.GetDashboard());
    }
}
