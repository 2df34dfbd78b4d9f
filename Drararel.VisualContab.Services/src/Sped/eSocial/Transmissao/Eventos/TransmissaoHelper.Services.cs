/*
 * Declares protected static references to the payroll, eSocial, general, financial and
 * tax-bookkeeping service interfaces as one part of the partial TransmissaoHelper class. Being
 * static, each field belongs to the class itself rather than to an instance, so one reference per
 * field is shared by all code that reaches it, including derived classes.
 */
using Drararel.Framework.Utils;
using Drararel.VisualContab.DomainModel.EscritaFiscal;
using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.eSocial.Consulta;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.eSocial.Desligamento;
using Drararel.VisualContab.DomainModel.eSocial.S1000;
using Drararel.VisualContab.DomainModel.eSocial.S1005;
using Drararel.VisualContab.DomainModel.eSocial.S1200;
using Drararel.VisualContab.DomainModel.eSocial.S2200;
using Drararel.VisualContab.DomainModel.eSocial.S2206;
using Drararel.VisualContab.DomainModel.eSocial.S2299;
using Drararel.VisualContab.DomainModel.eSocial.S2399;
using Drararel.VisualContab.DomainModel.eSocial.S2400;
using Drararel.VisualContab.DomainModel.eSocial.S5001;
using Drararel.VisualContab.DomainModel.eSocial.S5011;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DomainModel.v2;
using Drararel.VisualContab.Services.EscritaFiscal;
using Drararel.VisualContab.Services.Exceptions;
using Drararel.VisualContab.Services.Financeiro;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Sped.eSocial.Interfaces;

namespace Drararel.VisualContab.Services.Sped.eSocial.Transmissao.Eventos
{
    public partial class TransmissaoHelper
    {
        #region Services
        /// <summary>
        /// Each of these starts as null and keeps whatever reference was last assigned to it, for
        /// every caller at once.
        /// </summary>
        protected static IFolhaPagamentoService _folhaPagamentoService;
        protected static IESocialService _spedService;
        /// <summary>
        /// Two fields are declared on this line; the financial service reference is as static and
        /// protected as the others.
        /// </summary>
        protected static IGeralService _geralService; protected static IFinanceiroService _financeiroService;
        protected static IEscritaFiscalService _escritaFiscalService;
        #endregion Services

        // The Init overloads live in TransmissaoHelper.cs: this file held a second copy of the same three
        // signatures, which set the fields above instead of the ones the helper's methods read.
    }
}
