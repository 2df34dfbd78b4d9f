using System.Net.Http;
using Newtonsoft.Json;

namespace Drararel.Framework.Core.Utils
{
    /// <summary>Address of a CEP as the ViaCEP web service answers it.</summary>
    public class ViaCep
    {
        private const string URL_VIACEP = "https://viacep.com.br/ws/{0}/json/";

        public string cep { get; set; }
        public string logradouro { get; set; }
        public string complemento { get; set; }
        public string bairro { get; set; }
        public string localidade { get; set; }
        public string uf { get; set; }
        public string ibge { get; set; }
        public bool erro { get; set; }

        /// <summary>Looks the CEP (digits only) up; an unknown CEP comes back with erro set.</summary>
        public static ViaCep ConsultarCep(string cep)
        {
            using (var client = new HttpClient())
            {
                var json = client.GetStringAsync(EnderecoWebService.Obter(string.Format(URL_VIACEP, cep))).Result;
                return JsonConvert.DeserializeObject<ViaCep>(json);
            }
        }
    }

    /// <summary>Address found for a CEP, with the system's town id (0 when no town matches).</summary>
    public class RetornoCep
    {
        public string Endereco { get; set; }
        public string Bairro { get; set; }
        public string Cidade { get; set; }
        public string Uf { get; set; }
        public int MunicipioId { get; set; }
    }
}
