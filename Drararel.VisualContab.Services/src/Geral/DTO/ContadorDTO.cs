/*
 * Plain settable properties describing a Contador: identity, an address with MunicipioId, Crc and
 * UfCrc, documents, phone, and certificate data. DataNascimento and Validade are nullable, so a
 * missing date stays null rather than DateTime.MinValue. No validation or behavior lives here.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System;

namespace Drararel.VisualContab.Services.Geral.DTO
{
    public class ContadorDTO
    {
        public int ContadorId{ get; set; }
        public string Nome { get; set; }
        public string Endereco { get; set; }
        public string Numero { get; set; }
        public string Bairro { get; set; }
        public string Complemento { get; set; }
        public string Cep { get; set; }
        public int MunicipioId { get; set; }
        public string Crc{ get; set; }
        public string Cpf { get; set; }
        public string Rg { get; set; }
        public string Fone { get; set; }
        public DateTime? DataNascimento { get; set; }
        public string UfCrc { get; set; }
        public string Certidao { get; set; }
        public DateTime? Validade { get; set; }

    }
}
