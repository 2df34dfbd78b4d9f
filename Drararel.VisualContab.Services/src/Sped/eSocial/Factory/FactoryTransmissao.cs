/*
 * Maps a numeric event-type id to the ITransmissao implementation that handles it, building each
 * one with only the services its constructor takes. Every call returns a new instance, and nothing
 * is cached or shared between calls.
 */
using Drararel.VisualContab.Services.EscritaFiscal;
using Drararel.VisualContab.Services.FolhaPagamento;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Sped.eSocial.Interfaces;
using Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos;
using System;

namespace Drararel.VisualContab.Services.Sped.eSocial.Factory
{
    public static class FactoryTransmissao
    {
        /// <summary>
        /// Each argument goes unchanged to the chosen constructor. Services a case doesn't need are
        /// ignored; for example, id 1 uses only spedESocial and geralService.
        /// </summary>
        public static ITransmissao GetTransmissao(int tipoEventoId, IESocialService spedESocial, IGeralService geralService, IFolhaPagamentoService folhaService, IEscritaFiscalService escritaService, IControleService controleService, IExameToxicologicoService exameToxicologicoService)
        {
            // Ids are matched one by one and are not contiguous. The ids 5 to 11, 13, 14, 16, 20,
            // 23, 32 to 34, 40 and 42 to 46 have no case, as do zero, negatives and anything above
            // 47, so they all fall to default.
            switch (tipoEventoId)
            {
                case 1:
                    return new TransmissaoS1000(spedESocial, geralService);
                case 2:
                    return new TransmissaoS1005(spedESocial, geralService, folhaService);
                case 3:
                    return new TransmissaoS1010(spedESocial, geralService, folhaService);
                case 4:
                    return new TransmissaoS1020(spedESocial, geralService, folhaService);
                case 24:
                    return new TransmissaoS2190(spedESocial, geralService, folhaService);
                case 25:
                    return new TransmissaoS2200(spedESocial, geralService, folhaService);
                case 26:
                    return new TransmissaoS2205(spedESocial, geralService, folhaService);
                case 27:
                    return new TransmissaoS2206(spedESocial, geralService, folhaService);
                case 28:
                    return new TransmissaoS2210(spedESocial, geralService, folhaService);
                case 29:
                    return new TransmissaoS2220(spedESocial, geralService, folhaService);
                case 30:
                    // This case and cases 36, 12 and 15 are the only ones given escritaService and
                    // controleService, taking five services each; every other case takes two or
                    // three.
                    return new TransmissaoS2230(spedESocial, geralService, folhaService, escritaService, controleService);
                case 31:
                    return new TransmissaoS2240(spedESocial, geralService, folhaService);
                case 35:
                    return new TransmissaoS2298(spedESocial, geralService, folhaService);
                case 36:
                    return new TransmissaoS2299(spedESocial, geralService, folhaService, escritaService, controleService);
                case 37:
                    return new TransmissaoS2300(spedESocial, geralService, folhaService);
                case 38:
                    return new TransmissaoS2306(spedESocial, geralService, folhaService);
                case 39:
                    return new TransmissaoS2399(spedESocial, geralService, folhaService);
                case 41:
                    return new TransmissaoS3000(spedESocial, geralService);
                case 47:
                    // The only case that uses exameToxicologicoService, and it does not receive
                    // folhaService.
                    return new TransmissaoS2221(spedESocial, geralService, exameToxicologicoService);
                case 12:
                    return new TransmissaoS1200(spedESocial, geralService, folhaService, escritaService, controleService);
                case 15:
                    return new TransmissaoS1210(spedESocial, geralService, folhaService, escritaService, controleService);
                case 17:
                    // Receives escritaService instead of folhaService.
                    return new TransmissaoS1260(spedESocial, geralService, escritaService);
                case 18:
                    return new TransmissaoS1270(spedESocial, geralService);
                case 19:
                    return new TransmissaoS1280(spedESocial, geralService, folhaService);
                case 21:
                    return new TransmissaoS1298(spedESocial, geralService);
                case 22:
                    return new TransmissaoS1299(spedESocial, geralService);
                default:
                    // An unmatched id throws an ArgumentException instead of returning null, so
                    // callers never receive a null ITransmissao from this method.
                    throw new ArgumentException("Codigo da entidade não definido/não implementado.");
            }
        }
    }
}
