/*
 * Builds the R2020 event (Xml_R2020) from a ReinfControle row, wraps it signed in a one-event
 * batch and transmits it. ObterEvento initialises TransmissaoReinfHelper with this instance's
 * services, then sets the employer identification, the rectifiable event identification and the
 * InformacaoServicoPrestado block. Processar reuses ObterEvento, so that initialisation precedes
 * its own helper calls for the transmitter identification, the Id and the certificate. The
 * inherited ObterXmlAssinado and Transmitir then sign, post and record the result on the row.
 */
using Drararel.VisualContab.DomainModel.Reinf.R2020;
using Drararel.VisualContab.Services.Geral;
using Drararel.VisualContab.Services.Sped.Reinf.Interfaces;
using Drararel.VisualContab.DomainModel.Reinf.Controle;
using Drararel.VisualContab.Services.EscritaFiscal;

namespace Drararel.VisualContab.Services.Sped.Reinf.Transmissao.Eventos
{
    public class TransmissaoR2020 : GenericTransmissaoReinf<Xml_R2020>, ITransmissaoReinf
    {
        /// <summary>
        /// Held only for the TransmissaoReinfHelper.Init call made at the start of every
        /// ObterEvento; reinfService is also given to the base class.
        /// </summary>
        private readonly IGeralService geralService;
        private readonly IEscritaFiscalService escritaService;
        private readonly IReinfService reinfService;
        private readonly IFolhaPagamentoService folhaService;

        public TransmissaoR2020(IEscritaFiscalService escritaService, IGeralService geralService, IReinfService reinfService, IFolhaPagamentoService folhaService) : base(reinfService)
        {
            this.reinfService = reinfService;
            this.geralService = geralService;
            this.escritaService = escritaService;
            this.folhaService = folhaService;
        }

        public T ObterEvento<T>(ReinfControle reinfControle)
        {
            TransmissaoReinfHelper.Init(this.escritaService, this.geralService, this.reinfService, this.folhaService);
            Xml_R2020 xmlR2020 = new Xml_R2020();
            xmlR2020.EventoServicoPrestado.IdentificacaoEmpregador = TransmissaoReinfHelper.ObterIdentificacaoContribuinte(reinfControle.Empresa);
            xmlR2020.EventoServicoPrestado.IdentificacaoEventoRetificavel = TransmissaoReinfHelper.ObterIdentificacaoEventoRetificavel(reinfControle);
            xmlR2020.EventoServicoPrestado.InformacaoServicoPrestado = TransmissaoReinfHelper.ObterInformacaoServicoPrestado(reinfControle);
            // Processar uses T = Xml_R2020, so Convert.ChangeType returns the same instance that
            // was filled above.
            return (T)System.Convert.ChangeType(xmlR2020, typeof(T));
        }

        public void Processar(ReinfControle reinfControle)
        {
            Xml_R2020 xmlR2020 = this.ObterEvento<Xml_R2020>(reinfControle);
            DomainModel.Reinf.Lote lote = new DomainModel.Reinf.Lote();
            lote.LoteEventos = new DomainModel.Reinf.LoteEventos { IdentificacaoContribuinte = TransmissaoReinfHelper.ObterIdentificacaoTransmissor(reinfControle.Empresa) };
            // The Id has to be in place before ObterXmlAssinado runs: it is the reference the
            // signature is computed for and the Id stored on the batch event.
            xmlR2020.EventoServicoPrestado.Id = TransmissaoReinfHelper.ObterId(reinfControle, false);

            DomainModel.Geral.Certificado certificado = TransmissaoReinfHelper.ObterCertificado(reinfControle.Empresa);
            this.Transmitir(ObterXmlAssinado(lote, xmlR2020.EventoServicoPrestado.Id, xmlR2020, certificado), reinfControle, certificado);
        }
    }
}
