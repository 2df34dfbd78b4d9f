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
        /// returning; the result reflects whether a connection to the database can be made.
        /// </summary>
        public static bool DatabaseExists()
        {
            using (EntitiesContext context = new EntitiesContext())
            {
                if (context.Database is not null && context.Database.CanConnect())
                    return true;
                else
                    return false;
            }
        }        
    }
}
