using FirebirdSql.Data.FirebirdClient;
using Drararel.VisualContab.DataAccess.Context;
using System.Linq.Expressions;
using System.Security.Cryptography.X509Certificates;

namespace Drararel.VisualContab.DataAcess.Entities
{
    public static class DataValidation
    {
        /// <summary>
        /// Builds a throwaway context with the parameterless constructor and disposes it before
        /// returning; the result only reflects whether Database is non-null.
        /// </summary>
        public static bool DatabaseExists()
        {
            using (EntitiesContext context = new EntitiesContext())
            {
                if (context.Database is not null)
                    return true;
                else
                    return false;
            }
        }        
    }
}
