using Drararel.VisualContab.DomainModel;
using Microsoft.EntityFrameworkCore;
using Drararel.VisualContab.DataAccess;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.FolhaPagamento.SST;
using Drararel.VisualContab.DomainModel.FolhaPagamento.SST.AmbienteTrabalho;
using Drararel.VisualContab.DomainModel.FolhaPagamento.Tabelas;
using Drararel.VisualContab.DomainModel.Frota;
using Drararel.VisualContab.Services.FolhaPagamento.eSocial.Arquivos.Enums;
using Drararel.VisualContab.Services.FolhaPagamento.eSocial.Arquivos.Funcoes.Services;
using Drararel.VisualContab.Services.FolhaPagamento.eSocial.EventosPeriodicos.Services;
using Drararel.VisualContab.Services.FolhaPagamento.Xml;
using Drararel.VisualContab.Services.FolhaPagamento.Xml.Dtos.V2;
using Drararel.VisualContab.Services.FolhaPagamento.Xml.Enums;
using Drararel.VisualContab.Services.FolhaPagamento.Xml.Services;
using Drararel.VisualContab.Services.Frota;
using System.Xml.Serialization;


namespace Drararel.VisualContab.Services
{
    /// <summary>
    /// Service referente a entidade FolhaPagamento
    /// </summary>    
    public partial class FolhaPagamentoService : IFolhaPagamentoService
    {
    }
}
