using Drararel.Framework.Core.Enumerador;

// Enumerations the services compare ids and type codes with. No other part of the system declares
// them; each holds the members the services use. Where a value is not given by the sources, the
// seed (stubs/db) or the eSocial layout, its comment says so.
namespace Drararel.VisualContab.Services
{
    /// <summary>
    /// Ids of the eSocial event-type table (TipoEvento, ids 1 to 47 as FactoryTransmissao uses them).
    /// </summary>
    public enum eTipoEventoESocial
    {
        /// <summary>S-1010: ChaveSecundaria holds the pay event id followed by four digits.</summary>
        SoftwareHouse = 3,
        Tomador = 4,
        Cargo = 5,
        Horario = 8,
        S2300 = 37,
        S3000 = 41,

        // Kinds with no row in the event-type table: no id is given by the sources, so they sit
        // above it and match no row the system writes.
        RDirf = 101,
        RInss = 102,
        RIrrf = 103,
        RQuantitativos = 104,
        RMonitTrab = 105,
        RMovOPortuario = 106,
        RPagTrab = 107,
        RPagTrabExterior = 108,
        RcomProd = 109,
        RInfoCRI = 110,
        RetornoProtocoloLoteEventos = 111,
        RetornoProtocoloLoteEventosTotalizador = 112,
        RetornoProtocoloLoteEventosIncremental = 113,
        RetornoVersaoLoteEventosDCTWeb = 114,
        RetornoVersaoLoteEventosTotalizador = 115,
        RetornoVersaoLoteEventosIncremental = 116,
    }

    /// <summary>Event-type ids (as in <see cref="eTipoEventoESocial"/>) named by event and subject.</summary>
    public enum EnumTipoArquivo
    {
        S_1200_Remuneracao = 12,
        S_1210_Pagtos = 15,
        S_1260_ComercializacaoPrURuralPJ = 17,
        S_1298_ReabAberturaEventoPeriodico = 21,
        S_2299_Desligamento = 36,
        S_3000_ExclusaoEventos = 41,
    }

    /// <summary>ESocialControle.Tipo of an RDirf row (values not given by the sources).</summary>
    public enum eTipoAmbiente
    {
        RDirfNormal = 1,
        RDirfRetificadora = 2,
        RdirfSubistitutiva = 3,
    }

    /// <summary>ESocialControle.Tipo of a periodic event: the record kind of <see cref="Enumeradores.TipoRegistro"/>.</summary>
    public enum EnumESocialMensagemRetornoTipo
    {
        Eventos_Periodicos_13_Salario = Enumeradores.TipoRegistro.DecimoTerceiro,
    }

    /// <summary>ESocialControle.Tipo as the record kind of <see cref="Enumeradores.TipoRegistro"/>.</summary>
    public enum TipoSelecao
    {
        Funcionario = Enumeradores.TipoRegistro.Funcionario,
    }

    /// <summary>
    /// ESocialControle.Tipo of an S-1005 row; 0 (or none) is the company's own establishment. The
    /// values are not given by the sources.
    /// </summary>
    public enum ModeloEstabelecimento
    {
        /// <summary>Work site of a service taker: the taker id is in ChaveSecundaria.</summary>
        FMLocal = 1,
        /// <summary>Construction site of a builder company.</summary>
        ObraConstrução = 2,
    }

    /// <summary>cdResposta of the eSocial lot reception.</summary>
    public enum StatusRetorno
    {
        Sucesso201 = 201,
    }

    /// <summary>Kind of an eSocial occurrence (layout: 1 error, 2 warning).</summary>
    public enum TipoOcorrencia
    {
        Erro = 1,
        Advertencia = 2,
    }

    /// <summary>Int flags stored as 1/0.</summary>
    public enum eSimNao
    {
        Nao = 0,
        Sim = 1,
    }

    /// <summary>Escritorio.TipoCertificadoResponsavel; 0 (not set) counts as the office's own certificate.</summary>
    public enum eTipoCertificado
    {
        Pf = 1,
        Pj = 2,
    }

    /// <summary>The system's inscription types, as <see cref="Enumeradores.TipoInscricaoVisualContab"/>.</summary>
    public enum eTipoInscricao
    {
        Cnpj = Enumeradores.TipoInscricaoVisualContab.CNPJ,
        Cei = Enumeradores.TipoInscricaoVisualContab.CEI,
        Cpf = Enumeradores.TipoInscricaoVisualContab.CPF,
        Cno = Enumeradores.TipoInscricaoVisualContab.CNO,
    }

    /// <summary>
    /// Enquadramento.RegimeFederalId. The sources single out 21 and 22 as the small-business
    /// regimes; the other values are not given by them.
    /// </summary>
    public enum eRegimeFederal
    {
        LucroPresumidoOuReal = 1,
        Microempreendedor = 21,
        MicroempresaIndividual = 22,
        Outros = 99,
    }

    /// <summary>
    /// DemonstrativoFolha.DemonstrativoTipoId. FolhaNormal is 1 as the statement builders use it;
    /// the ids of Provisão and Doença are not given by the sources and lie past the ones they name
    /// (1, 5, 9, 13).
    /// </summary>
    public enum DemonstrativoTipoEnum
    {
        FolhaNormal = 1,
        Provisão = 14,
        Doença = 15,
    }
}

namespace Drararel.VisualContab.DomainModel.Geral.Enums
{
    /// <summary>ReinfControle.Tipo of an R-4010 row. The value is not given by the sources.</summary>
    internal static class TipoEvento
    {
        /// <summary>Payment to an individual taken as a PF establishment.</summary>
        public const int TomadorPF = 1;
    }
}
