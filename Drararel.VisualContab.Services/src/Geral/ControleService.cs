/*
 * Reads the first Controle row and the first Parametro row through the unit of work, and reports
 * whether the database exists through a static DataValidation check. Either getter gives null when
 * its table has no rows.
 */
using System.Linq;

using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DataAcess.Entities;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.Service.Geral;

namespace Drararel.VisualContab.Services.Geral
{
    public class ControleService : IControleService
    {
        private readonly IUnitOfWork unitOfWork;

        public ControleService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public Controle GetControle() => unitOfWork.ControleRepository.GetAll().FirstOrDefault();

        public bool ChecaBanco()
        {
            return DataValidation.DatabaseExists();
        }

        public Parametro GetParametro() => unitOfWork.ParametroRepository.GetAll().FirstOrDefault();
    }
}
