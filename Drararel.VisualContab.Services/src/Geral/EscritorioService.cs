/*
 * Reads the single office record and updates it. GetEscritorio returns the first record with a
 * non-zero EscritorioId. Update first looks up the existing row by id and, only if one exists,
 * saves the given object in its place; otherwise it does nothing.
 */
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.Service.Geral;

namespace Drararel.VisualContab.Services.Geral
{
    public class EscritorioService : IEscritorioService
    {
        private readonly IUnitOfWork unitOfWork;
        public EscritorioService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        public Escritorio GetEscritorio()
        {
            return unitOfWork.EscritorioRepository.Get(w => w.EscritorioId != 0);
        }

        public void Update(Escritorio escritorio)
        {
            var existente = unitOfWork.EscritorioRepository.Get(w => w.EscritorioId == escritorio.EscritorioId, true);
            if (existente != null)
            {
                unitOfWork.EscritorioRepository.Update(escritorio);
                unitOfWork.Save();
            }
        }
    }
}
