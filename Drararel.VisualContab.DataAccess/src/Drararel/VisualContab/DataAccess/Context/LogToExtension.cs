#if NETFRAMEWORK
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System;

namespace Drararel.VisualContab.DataAccess.Context
{
    /// <summary>
    /// EF Core 3.1 (the .NET Framework build) has no DbContextOptionsBuilder.LogTo. EntitiesContext
    /// uses it only with a sink that discards every message, so here it leaves logging as it is.
    /// </summary>
    internal static class LogToExtension
    {
        public static DbContextOptionsBuilder LogTo(this DbContextOptionsBuilder builder, Action<string> action, LogLevel minimumLevel) => builder;
    }
}
#endif
