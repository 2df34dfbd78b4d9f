using System;

namespace Drararel.Framework.Core.Utils
{
    /// <summary>
    /// When the setting VISUALCONTAB_WEBSERVICES_URL (an environment variable) holds a base
    /// address, the web-service addresses keep their path and take that scheme, host and port;
    /// otherwise they stand as given.
    /// </summary>
    public static class EnderecoWebService
    {
        public const string Variavel = "VISUALCONTAB_WEBSERVICES_URL";

        public static string Obter(string url)
        {
            var baseUrl = Environment.GetEnvironmentVariable(Variavel);
            if (string.IsNullOrWhiteSpace(baseUrl)) return url;
            var original = new Uri(url);
            return baseUrl.TrimEnd('/') + original.PathAndQuery;
        }
    }
}
