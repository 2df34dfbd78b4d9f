// Stand-in for FirebirdSql.EntityFrameworkCore.Firebird's UseFirebird (the provider is not served here):
// it reads the Firebird-style connection string and configures Npgsql (PostgreSQL) with the same
// host, port, database, user and password.
using System;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace FirebirdSql.EntityFrameworkCore.Firebird
{
    public static class FirebirdDbContextOptionsExtensions
    {
        public static DbContextOptionsBuilder UseFirebird(this DbContextOptionsBuilder optionsBuilder, string connectionString)
        {
            // DateTime columns as "timestamp without time zone" on Npgsql 6+, and DateTime.MinValue/MaxValue as
            // dates rather than -infinity/infinity, as Npgsql 4 (net48) does, so both runtimes read what either writes.
            AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);
            AppContext.SetSwitch("Npgsql.DisableDateTimeInfinityConversions", true);
            return optionsBuilder.UseNpgsql(ToNpgsql(connectionString));
        }

        public static DbContextOptionsBuilder<TContext> UseFirebird<TContext>(this DbContextOptionsBuilder<TContext> optionsBuilder, string connectionString)
            where TContext : DbContext
            => (DbContextOptionsBuilder<TContext>)UseFirebird((DbContextOptionsBuilder)optionsBuilder, connectionString);

        /// <summary>Firebird keys (DataSource/Server, Port, Database, User, Password) as an Npgsql connection
        /// string.</summary>
        public static string ToNpgsql(string firebirdConnectionString)
        {
            var fb = new FbConnectionStringBuilder(firebirdConnectionString);
            var pg = new NpgsqlConnectionStringBuilder
            {
                Host = string.IsNullOrEmpty(fb.DataSource) ? "127.0.0.1" : fb.DataSource,
                Database = fb.Database,
                Port = fb.Port,
                Username = fb.UserID,
                Password = fb.Password,
            };
            return pg.ConnectionString;
        }
    }
}
