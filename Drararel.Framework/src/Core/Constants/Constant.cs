/*
 * Holds two fixed Portuguese user-facing messages, one for an expired licence and one for a
 * feature blocked in demonstration mode; both can be reassigned.
 */
using System;

namespace Drararel.Framework.Core.Constants
{
    public static class Constant
    {
        public static String LicencaExpirada { get; set; } = "Atenção: Licença expirada, entre em contato com o nosso suporte e continue utilizando nossos serviços.";

        public static String NãoPermitidoDemonstracao { get; set; } = "Atenção: Recurso não disponível para versão DEMONSTRAÇÃO.";

    }   
}
