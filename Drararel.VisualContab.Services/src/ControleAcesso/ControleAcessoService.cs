/*
 * Reads users through the unit of work's user repository, either all of them or one found by id or
 * by login. The single-user lookups also load the user's company-access collection and return null
 * when nothing matches.
 */
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.ControleAcesso;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Drararel.VisualContab.Services.ControleAcesso
{
    public class ControleAcessoService : IControleAcessoService
    {
        private readonly IUnitOfWork unitOfWork;
        public ControleAcessoService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        public IList<Usuario> GetAllUsuario()
        {
            return unitOfWork.UsuarioRepository.GetAll(null, null, null).ToList();
        }

        public Usuario GetUsuarioById(int Id)
        {
            return unitOfWork.UsuarioRepository.GetAll(w => w.UsuarioId == Id, null, i => i.Include(s => s.AcessoEmpresas)).FirstOrDefault();
        }

        public Usuario GetUsuarioByLogin(string login)
        {
            // The login is compared with Nome, and if several users share that name only the first
            // one returned is used.
            return unitOfWork.UsuarioRepository.GetAll(w => w.Nome.Equals(login), null, i => i.Include(s => s.AcessoEmpresas)).FirstOrDefault();
        }
    }
}
