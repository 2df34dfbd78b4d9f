/*
 * Gives static access to the current HTTP request through an IHttpContextAccessor that Configure
 * stores in a static field. Configure must run before any other member, because every member reads
 * that field. The getters read the remote address, headers, scheme, user claims and session values
 * of whichever request is current.
 */
using System;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Security.Claims;
using System.Security.Principal;
using System.Text;
using Microsoft.AspNetCore.Http;

namespace Drararel.Framework.Core.Helpers
{
    public class WebHelpers
    {
        public static void Configure(IHttpContextAccessor httpContextAccessor)
        {
            _httpContextAccessor = httpContextAccessor;
        }

        public static HttpContext HttpContext
        {
            // Outside a request the accessor's HttpContext is null, so every getter below then
            // throws NullReferenceException.
            get { return _httpContextAccessor.HttpContext; }
        }

        public static string GetRemoteIP
        {
            get { return HttpContext.Connection.RemoteIpAddress.ToString(); }
        }

        public static string GetUserAgent
        {
            get { return HttpContext.Request.Headers["User-Agent"].ToString(); }
        }

        public static string GetScheme
        {
            get { return HttpContext.Request.Scheme.ToString(); }
        }

        public static int GetCurrentUser
        {
            get
            {
                // The cast throws InvalidCastException if the identity is not a ClaimsIdentity.
                ClaimsIdentity identity = (ClaimsIdentity)HttpContext.User.Identity;
                // Takes the first claim typed "Codigo" or "usuarioId", in claim order, and passes
                // its value, or null when there is none, to ConvertUtils.ToInt32 with 0 as the
                // second argument.
                var teste = identity.Claims?.Where(w => w.Type == "Codigo" || w.Type.Equals("usuarioId")).FirstOrDefault()?.Value;
                return Convert.ConvertUtils.ToInt32(teste, 0);
            }
        }
        public static int GetCurrentLicenca
        {
            get
            {
                ClaimsIdentity identity = (ClaimsIdentity)HttpContext.User.Identity;
                // Both spellings are listed because the claim type comparison here is
                // case-sensitive.
                var teste = identity.Claims?.Where(w => w.Type == "LicencaId" || w.Type.Equals("licencaId")).FirstOrDefault()?.Value;
                return Convert.ConvertUtils.ToInt32(teste,0);
            }
        }
        public static int GetCurrentLaboratorio
        {
            get
            {
                ClaimsIdentity identity = (ClaimsIdentity)HttpContext.User.Identity;
                var teste = identity.Claims?.Where(w => w.Type == "LaboratorioId").FirstOrDefault()?.Value;
                return Convert.ConvertUtils.ToInt32(teste, 0);
            }
        }
        public static string GetCurrentConnection
        {
            get
            {
                IIdentity identity = HttpContext.User.Identity;
                if (HttpContext.User.Identity.IsAuthenticated)
                {
                    // First throws InvalidOperationException when an authenticated user has no
                    // NameIdentifier claim; unauthenticated requests get "" instead.
                    return ((ClaimsIdentity)identity).Claims.First(i => i.Type == System.Security.Claims.ClaimTypes.NameIdentifier).Value;
                }
                else
                {
                    return "";
                }
            }
        }

        public static string GetString(string key)
        {
            Byte[] bytevalue;
            // A missing key leaves bytevalue null, which maps to "", so callers cannot tell a
            // missing key from a stored empty string.
            HttpContext.Session.TryGetValue(key, out bytevalue);
            if (bytevalue != null)
            {
                return Encoding.UTF8.GetString(bytevalue);
            }
            else
            {
                return "";
            }
        }

        public static void SetString(string key, string value)
        {
            try
            {
                // Stored as UTF-8 bytes, the same encoding GetString decodes.
                HttpContext.Session.Set(key, Encoding.UTF8.GetBytes(value));
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Shared by all requests and threads; it is the only state this class holds.
        /// </summary>
        private static IHttpContextAccessor _httpContextAccessor;

    }
}
