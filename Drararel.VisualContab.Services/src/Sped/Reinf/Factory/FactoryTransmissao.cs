/*
 * Chooses and builds the transmission object for a Reinf event type id, using the four services
 * the caller passes in. Each call returns a new object, and nothing is cached between calls.
 */
using Drararel.VisualContab.Services.EscritaFiscal;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Sped.Reinf.Interfaces;
using Drararel.VisualContab.Services.Sped.Reinf.Transmissao.Eventos;
using System;

namespace Drararel.VisualContab.Services.Sped.Reinf.Factory
{
  public static class FactoryTransmissao
  {
    public static ITransmissaoReinf GetTransmissao(int tipoEventoId, IReinfService reinfService, IEscritaFiscalService escritaService, IGeralService geralService, IFolhaPagamentoService folhaService)
    {
      // Ids map to event classes as listed, so 3 gives TransmissaoR2010 and 19 gives
      // TransmissaoR4099. An id absent from the list, such as 2, 11, 12 or 13, falls to the last
      // arm and throws ArgumentException. Every constructor takes the services as escrita, geral,
      // reinf, folha, which is not the order of this method's parameters.
      return (tipoEventoId) switch
      {
        1 => new TransmissaoR1000(escritaService, geralService, reinfService, folhaService),
        3 => new TransmissaoR2010(escritaService, geralService, reinfService, folhaService),
        4 => new TransmissaoR2020(escritaService, geralService, reinfService, folhaService),
        5 => new TransmissaoR2030(escritaService, geralService, reinfService, folhaService),
        6 => new TransmissaoR2040(escritaService, geralService, reinfService, folhaService),
        7 => new TransmissaoR2050(escritaService, geralService, reinfService, folhaService),
        8 => new TransmissaoR2060(escritaService, geralService, reinfService, folhaService),
        9 => new TransmissaoR2098(escritaService, geralService, reinfService, folhaService),
        10 => new TransmissaoR2099(escritaService, geralService, reinfService, folhaService),
        14 => new TransmissaoR9000(escritaService, geralService, reinfService, folhaService),
        15 => new TransmissaoR2055(escritaService, geralService, reinfService, folhaService),
        16 => new TransmissaoR4010(escritaService, geralService, reinfService, folhaService),
        17 => new TransmissaoR4020(escritaService, geralService, reinfService, folhaService),
        18 => new TransmissaoR4080(escritaService, geralService, reinfService, folhaService),
        19 => new TransmissaoR4099(escritaService, geralService, reinfService, folhaService),
        _ => throw new ArgumentException("Codigo da entidade não definido/não implementado."),
      };
    }
  }
}
