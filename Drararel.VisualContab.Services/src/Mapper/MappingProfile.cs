/*
 * Registers the AutoMapper type maps the services use to convert between domain entities and their
 * DTOs. Each pair is declared in both directions, so a DTO can become an entity for saving and an
 * entity can become a DTO for responses. The search methods rely on this when they map pages of
 * ClienteFornecedor and Contador to DTO lists. No map configures individual members, so members
 * are matched by AutoMapper's name conventions.
 */
using AutoMapper;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.Domain.Financeiro;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.Services.Financeiro.DTO;
using Drararel.VisualContab.Services.Financeiro.DTO.Baixa;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;
using Drararel.VisualContab.Services.Geral.DTO;

namespace Drararel.VisualContab.Services.Mapper
{
    public class MappingProfile : Profile
    {
        public MappingProfile()
        {
            CreateMap<ContadorDTO, Contador>();
            CreateMap<Contador, ContadorDTO>();

            CreateMap<DepartamentoDTO, Departamento>();
            CreateMap<Departamento, DepartamentoDTO>();

            CreateMap<EmpresaDTO, Empresa>();
            CreateMap<Empresa, EmpresaDTO>();

            // ClienteFornecedor, UnidadeMedida and Contabil are written with a namespace prefix,
            // which points them at DomainModel.EscritaFiscal and EscritaFiscal.DTO.
            CreateMap<ClienteFornecedorDTO, DomainModel.EscritaFiscal.ClienteFornecedor>();
            CreateMap<DomainModel.EscritaFiscal.ClienteFornecedor, ClienteFornecedorDTO>();

            CreateMap<EscritaFiscal.DTO.UnidadeMedidaDTO, DomainModel.EscritaFiscal.UnidadeMedida>();
            CreateMap<DomainModel.EscritaFiscal.UnidadeMedida, EscritaFiscal.DTO.UnidadeMedidaDTO>();

            CreateMap<EscritaFiscal.DTO.ContabilDTO, DomainModel.EscritaFiscal.Contabil>();
            CreateMap<DomainModel.EscritaFiscal.Contabil, EscritaFiscal.DTO.ContabilDTO>();

            CreateMap<Domain.Financeiro.Financeiro, FinanceiroDTO>();
            CreateMap<FinanceiroDTO, Domain.Financeiro.Financeiro>();

            // Financeiro has a second map pair for the create request DTO, separate from the
            // general FinanceiroDTO pair above.
            CreateMap<CreateFinanceiroRequestDTO, Domain.Financeiro.Financeiro>();
            CreateMap<Domain.Financeiro.Financeiro, CreateFinanceiroRequestDTO>();

            CreateMap<CreateFinanceiroBaixaDTO, FinanceiroBaixa>();
            CreateMap<FinanceiroBaixa, CreateFinanceiroBaixaDTO>();

            CreateMap<UpdateFinanceiroBaixaDTO, FinanceiroBaixa>();
            CreateMap<FinanceiroBaixa, UpdateFinanceiroBaixaDTO>();

            CreateMap<Trabalhador, TrabalhadorDTO>();
            CreateMap<TrabalhadorDTO, Trabalhador>();

        }
    }
}
